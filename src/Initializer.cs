/// <summary>
///  Initializes all Singletons.
/// </summary>
using System;
using System.Collections.Generic;
using UnityEngine;
using Platform.Android;
using GooglePlayGames;
using Facebook.Unity;
using StarChef;
using Prime31;

/// <summary>
/// Starts the game's SDKs and singletons once storage permission is settled. On Android API level
/// 23 or higher with no stored grant, it shows an explanatory alert and requests permission through
/// PermissionProvider. After a grant it calls Inititialize, and after a denial it shows a dialog
/// that quits the app.
/// </summary>
public class Initializer : MonoBehaviour {
	/// <summary>
	/// Counts failed device memory check posts. It is reset in Inititialize and on any completed
	/// response, so ServerRequestDidFail reposts once before giving up.
	/// </summary>
	private int mCommunicateTryCount = 0;
	/// <summary>
	/// Set only by the settings button in OnSettingsClick; OnApplicationQuit reads it to open the
	/// app's system settings while quitting.
	/// </summary>
	private bool mOpenAppettings = false;
	
	/// <summary>
	/// Each entry is activated and kept across scene loads in Inititialize, so no element may be
	/// null.
	/// </summary>
	public GameObject[] mEnableObjects;
	public GameObject m_Apsalar;
	/// <summary>
	/// Static, so the Apsalar setup in Inititialize runs only while this is null, at most once per
	/// process.
	/// </summary>
	private static Apsalar mApsalar = null;
	
	void Start() {
		int deviceLevel = StarChef.SCUtilities.GetSDKLevel();
		// API level 23 (Android 6.0) is where runtime permissions begin; lower levels skip the
		// prompt and initialise at once.
		if(deviceLevel >= 23)
		{
			// The flag is 1 only after RequestForReadPermission recorded a grant. A granted device
			// skips the prompt on later launches, while a denied one sees it again.
			if(PlayerPrefs.GetInt("eWRITE_EXTERNAL_STORAGE", 0) == 0)
			{
				// Added here so RequestForReadPermission can fetch it with GetComponent once the
				// alert closes.
				gameObject.AddComponent<Platform.Android.PermissionProvider>();
			
				// Both ways of dismissing the alert lead to RequestForReadPermission.
				EtceteraAndroidManager.alertButtonClickedEvent += OnAlertFinish;
				EtceteraAndroidManager.alertCancelledEvent += OnAlertCancel;
				SCUtilities.setNativeTheme();
				if(Application.systemLanguage == SystemLanguage.French)
				{
					EtceteraAndroid.showAlert(string.Empty,"Pour sauvegarder et charger votre progression, Star Chef nécisste une permission d'accès aux fichiers." ,"OK");
				}
				else
				{
					EtceteraAndroid.showAlert(string.Empty,"To save and recover your game progress allow Star Chef File Access permission." ,"OK");
				}
			}
			else
			{
				Inititialize();
			}
		}
		else
		{
			Inititialize();
		}
	}
	
	void RequestForReadPermission()
	{
		// Detached first because ShowEnableInSettingDialog shows another alert; if these stayed
		// attached, closing it would request permission again.
		EtceteraAndroidManager.alertButtonClickedEvent -= OnAlertFinish;
		EtceteraAndroidManager.alertCancelledEvent -= OnAlertCancel;
		gameObject.GetComponent<Platform.Android.PermissionProvider>().VerifyStorage((permissionState)=>
		{
			// Stores 1 only for a granted state and 0 for any other, so Start prompts again on the
			// next launch unless permission was granted.
			PlayerPrefs.SetInt("eWRITE_EXTERNAL_STORAGE", (int)permissionState == (int)ePermisionState.ePermisionState_granted ? 1 : 0);
			if(permissionState == ePermisionState.ePermisionState_deniedDontAskAgain || permissionState == ePermisionState.ePermisionState_denied)
			{
				// Invoke finds the method by its name string, so renaming
				// ShowEnableInSettingDialog or Inititialize breaks this without a compile error.
				// Both denied states go to the settings dialog, and every other state proceeds to
				// initialise.
				Invoke("ShowEnableInSettingDialog",0.2f);
			}
			else
			{
				Invoke("Inititialize",0.1f);
			}
			return;
		});
	}

	void ShowEnableInSettingDialog()
	{
		EtceteraAndroidManager.alertButtonClickedEvent += OnSettingsClick;
		EtceteraAndroidManager.alertCancelledEvent += OnExitClick;
		SCUtilities.setNativeTheme();
		if(Application.systemLanguage == SystemLanguage.French)
		{
			EtceteraAndroid.showAlert(string.Empty,"La sauvegarde de la partie et la récupération de la progression ne fonctionneront pas si l'appli ne dispose pas des autorisations d'accès aux fichiers. Changez les autorisations depuis les réglages de votre appareil." ,"PARAMÈTRES", "SORTIR");
		}
		else
		{
			EtceteraAndroid.showAlert(string.Empty,"Game save and progress recovery will not work without file access permission. Change permissions in your device's app settings." ,"SETTINGS","EXIT");
		}
	}
	
	void OnSettingsClick (string inString) 
	{
		Debug.Log("OnSettingsClick " + inString);
		EtceteraAndroidManager.alertButtonClickedEvent -= OnSettingsClick;
		EtceteraAndroidManager.alertCancelledEvent -= OnExitClick;
		// Button labels are compared as text, so they must match the labels passed to showAlert in
		// ShowEnableInSettingDialog in both languages. Both branches quit, and only the settings
		// branch sets the flag read by OnApplicationQuit.
		if (inString == "SETTINGS" || inString == "PARAMÈTRES")
		{
			mOpenAppettings = true;
			Application.Quit ();
		}
		else 
		{
			Application.Quit ();
		}
	}
	
	/// <summary>
	/// Unity calls this while the app is quitting, so this is where the settings screen requested
	/// in OnSettingsClick gets opened.
	/// </summary>
	void OnApplicationQuit () 
	{
		if(mOpenAppettings)
		{	
			StarChef.SCUtilities.OpenAppSystemSettings();
		}
	}
	
	void OnExitClick () 
	{
		Application.Quit ();
	}
	
	void OnAlertFinish(string inString)
	{		
		RequestForReadPermission();
	}
	
	void OnAlertCancel()
	{	
		RequestForReadPermission();
	} 
	
	/// <summary>
	/// Sets up the SDKs and game singletons. It is reached from Start directly, or through Invoke
	/// after permission is granted.
	/// </summary>
	void Inititialize()
	{
		// Check and enable all disable objects
		if(mEnableObjects != null && mEnableObjects.Length > 0)
		{
			for(int i = 0; i < mEnableObjects.Length; i++)
			{
				mEnableObjects[i].SetActive(true);
				DontDestroyOnLoad(mEnableObjects[i]);
			}
		}

		// Reset so the device memory check gets its full retry allowance.
		mCommunicateTryCount = 0;
		GooglePlayGames.PlayGamesPlatform.Activate();
		
		DebugLog.Log("Initialising the singletons..");
		
		// The fields are assigned before SetActive(true), so they are in place when the object
		// becomes active.
		if(mApsalar == null)
		{			
			GameObject objInterface = InterfaceUtility.GetInterfaceUtilityParent();
			m_Apsalar.transform.parent = objInterface.transform;
			mApsalar = m_Apsalar.GetComponent<Apsalar>();
			mApsalar.APIkey = "YOUR_APSALAR_API_KEY"; 
			mApsalar.secret = "YOUR_APSALAR_SECRET"; 
			mApsalar.useDeepLinks = false;
			mApsalar.autoIAPComplete = true;
			m_Apsalar.SetActive(true);
			DontDestroyOnLoad(m_Apsalar);
			
		}		
		
        // FB.Init completes later through InitCallback. If Facebook is already initialised, the
        // same activation and token loading run here, but deep links go through SCStarChefDelegate
        // instead of this class's deepLinkActions.
        if(!FB.IsInitialized)
        {
            // Initialize the Facebook SDK
            FB.Init(InitCallback, null);
        }
        else
        {
            // Already initialized, signal an app activation App Event
            FB.ActivateApp();
			CFacebookHandler.SharedManager().LoadExistingToken();
			SCStarChefDelegate.Instance().deepLinkActions();			
        }
		SCReferralLinkManager.Instance().InitializeBranch();
		
		// These calls create their singletons as a side effect; the returned instances are not
		// kept.
		NotificationInterface.SharedInstance();
		LocalNotifications.SharedInstance();
        LocalNotifications.ClearAllNotification();
		SCMainController.Instance();
		IAPInterface.SharedInstance();
		
		// Localytics
		setUpLocalytics();
		
		// BackKeyController
		SCBackKeyController.SharedInstance();
		// The server's reply decides the stored game_id in ServerRequestDidComplete.
		CommunicateForServerWithData();
		StarChef.SCAdMobManager.Instance.Initialize();
	}
	
	void setUpLocalytics()
	{
		string adID = null;

		// Init comes before setCustomerId and startSession. The customer ID is set only when an
		// advertising ID is available.
		Prime31.Localytics.init(null);

		adID = StarChef.SCUtilities.GetAndroidADID();
		if(!string.IsNullOrEmpty(adID))
		{
			Prime31.Localytics.setCustomerId(adID);
		}
		Prime31.Localytics.startSession();

		// Custom dimensions are set after the session has started.
		StarChef.SCEventManager.Instance.CheckAndSetInitialLevelCustomDimension();
		StarChef.SCEventManager.Instance.CheckAndSetInitialIAPCustomDimension();
		StarChef.SCEventManager.Instance.CheckAndSetInitialIAPPackCustomDimension();
		StarChef.SCEventManager.Instance.CheckAndSetPlatformCustomDimension();
	}


    private void InitCallback()
    {
        if (FB.IsInitialized)
        {
            // Signal an app activation App Event
            FB.ActivateApp();
			CFacebookHandler.SharedManager().LoadExistingToken();
			deepLinkActions();
		}
        else
        {
            Debug.Log("Failed to Initialize the Facebook SDK");
        }
    }
	
	public void deepLinkActions()
    {
        FB.GetAppLink(DeepLinkCallback);
    }
	
	/// <summary>
	/// Looks for "fb_reward" only in the query of result.Url but reads the value from
	/// result.TargetUrl. An empty Url does nothing.
	/// </summary>
	private void DeepLinkCallback(IAppLinkResult result)
	{
		if(!string.IsNullOrEmpty(result.Url))
		{
			int index = new Uri(result.Url).Query.IndexOf("fb_reward");
			if(index != -1)
			{
				string stringRward = string.Empty;
				string key = "fb_reward";
				Debug.Log("FBDeepLink Initializer:DeepLinkCallback:result.TargetUrl: "+result.TargetUrl);
				int queryIndex = result.TargetUrl.IndexOf(key);
				if(queryIndex != -1)
				{
					// This reads up to two characters beginning 13 past the start of "fb_reward" (its 9
					// letters plus 4).
					int rewardStart = queryIndex + key.Length + 4;
					// Example: with "fb_reward" at index 10, rewardStart is 23. A 25-character
					// TargetUrl yields two characters, a 24-character one yields one, and a length
					// of 23 or less yields nothing.
					if(rewardStart < result.TargetUrl.Length)
					{
						stringRward = result.TargetUrl.Substring(rewardStart, Math.Min(2, result.TargetUrl.Length - rewardStart));
					}
				}
				// An empty or "0" value skips the claim, and any other one- or two-character text
				// is passed on unchanged.
				if(!string.IsNullOrEmpty(stringRward) && stringRward != "0")
				{
					SCFacebookHandler.Instance.ClaimFBReward(stringRward); 
				}
			}
		}
	}
	
	/// <summary>
	/// Sends Unity's graphics memory and system memory sizes (in megabytes) plus the CPU count.
	/// </summary>
	private void CommunicateForServerWithData()
	{
		int videoMemory = SystemInfo.graphicsMemorySize;
		int systemMemory = SystemInfo.systemMemorySize;
		Dictionary<string, object> dictData = new Dictionary<string, object>();
		dictData.Add("vram" , videoMemory);
		dictData.Add("ram" , systemMemory);
		dictData.Add("ncpu" , SystemInfo.processorCount);
		SCNetworkInterface.Instance().PostRequest(dictData, SC_MESSAGE_TYPE.SCM_DEVICE_MEM_CHECK, this, ServerRequestDidStart, ServerRequestDidComplete, ServerRequestDidFail, true);
	}
	#region ServiceMeassgeHandler
		/// <summary>
        ///  Callback when server request is starting
        /// </summary>
        public void ServerRequestDidStart(object inObject)
        {
        }
        /// <summary>
        ///  Callback when server request is failing
        /// </summary>
        /// <param name="inObject">In object.</param>

        public void ServerRequestDidFail(object inObject)
        {
			// The first failure reposts. The second one stops and still sets IsIDSynced, so the
			// flag ends true on failure as well as on success.
			mCommunicateTryCount++;
			if(mCommunicateTryCount < 2) {
				CommunicateForServerWithData();
			} else {
				StarChef.SCUIDManager.Instance.IsIDSynced = true;
			}
        }
        /// <summary>
        ///  Callback when server request is complete
        /// </summary>
        public void ServerRequestDidComplete(object inObject)
        {
			mCommunicateTryCount = 0;
			bool synched  = false;
			bool anyUpdate = false;
			// anyUpdate becomes true only when an OK or FAILED reply to SCR_DEVICE_MEM_CHECK
			// carries "is_synched". Any other status or message type leaves it false.
			Dictionary<string, object> dat = inObject as  Dictionary<string, object>;
			if(dat.ContainsKey("message_data"))
			{
				int messageType = Convert.ToInt32(dat["message_type"]);
				if(dat.ContainsKey("message_data"))
				{
					Dictionary<string, object> endData = dat["message_data"] as Dictionary<string, object>;
					if(endData.ContainsKey("status"))
					{
						int status = Convert.ToInt32(endData["status"]);
						switch(status)
						{
						case (int)eCHEF_ENUM.STATUS_OK:
						{
							switch((SC_MESSAGE_TYPE)messageType) {
								case SC_MESSAGE_TYPE.SCR_DEVICE_MEM_CHECK: {
									if(endData.ContainsKey("is_synched")) {
										anyUpdate = true;
										synched = Convert.ToBoolean(endData["is_synched"]);
									}
									break;
								}
							}
							DebugLog.Log("Successful");
							break;
						}
						case (int)eCHEF_ENUM.STATUS_FAILED:
						{
							switch((SC_MESSAGE_TYPE)messageType) {
								case SC_MESSAGE_TYPE.SCR_DEVICE_MEM_CHECK: {
									if(endData.ContainsKey("is_synched")) {
										anyUpdate = true;
										synched = Convert.ToBoolean(endData["is_synched"]);
									}
									break;
								}
							}
							DebugLog.Log("Failed");
							break;
						}
						default:
						{
							DebugLog.Log("Failed");
							break;
						}
						}
					}
				}
			}
			// When is_synched is true, the ID is the advertising ID, falling back to the Android
			// ID, and it is stored. When it is false, the ID stays empty and any earlier game_id
			// is kept.
			if(anyUpdate) {
				string id = string.Empty;
				if(synched) {
					id = SCUtilities.GetAndroidADID();
					if(string.IsNullOrEmpty(id))
						id = SCUtilities.GetAndroidID();
				}
				if(!string.IsNullOrEmpty(id))
				{
					// An ID equal to this fixed value is replaced by the advertising ID before
					// being stored.
					if(id == "cd9e459ea708a948d5c2f5a6ca8838cf") {
						id = SCUtilities.GetAndroidADID();
					}
					PlayerPrefs.SetString("game_id", id);
				}
				DebugLog.Log("Synced to ID: "+id);
			} else {
				// Without a server answer, an existing game_id is kept; only a missing one is
				// filled with the advertising ID or the Android ID.
				string id = PlayerPrefs.GetString("game_id", string.Empty);
				if(string.IsNullOrEmpty(id)) {
					id = SCUtilities.GetAndroidADID();
					if(string.IsNullOrEmpty(id))
						id = SCUtilities.GetAndroidID();
					PlayerPrefs.SetString("game_id", id);
				}
			}
			
			StarChef.SCUIDManager.Instance.IsIDSynced = true;
		}
	#endregion 
}
