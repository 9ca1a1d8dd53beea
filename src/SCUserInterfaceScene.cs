using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// The HUD over the restaurant. It opens the game's dialogs on top of itself, shows the overlay
	/// message and the "+N" of collected currency.
	/// </summary>
	public partial class SCUserInterfaceScene : MonoBehaviour
	{
		private const float kCollectingTextSeconds = 1.5f;

		public GameObject mOfferPackControl;
		public Text mOverlayMessage;

		void Awake()
		{
			mOverlayMessage.gameObject.SetActive(false);
		}

		public void ShowInAppCollectDialog()
		{
			OpenDialog("InAppCollectDialog", eDialogID.eDialogID_InAppCollect);
		}

		public void ShowVideoAdBeginDialog()
		{
			OpenDialog("VideoAdBeginDialog", eDialogID.eDialogID_VideoAdBegin);
		}

		/// <summary>
		/// The end dialog credits the reward by the video's type; inSuccess picks its header.
		/// </summary>
		public void ShowVideoAdEndDialog(int inVideoAdType, bool inSuccess)
		{
			DialogScene aDialogScene = OpenDialog("VideoAdEndDialog", eDialogID.eDialogID_VideoAdEnd);
			aDialogScene.gameObject.SendMessage("SetVideoAdType", inVideoAdType, SendMessageOptions.DontRequireReceiver);
			aDialogScene.gameObject.SendMessage("SetTextForVideoAdHeader", inSuccess, SendMessageOptions.DontRequireReceiver);
		}

		public void ShowVideoAdTutorial()
		{
			OpenDialog("VideoAdTutorialDialog", eDialogID.eDialogID_VideoAdTutorial);
		}

		public void ShowVideoAdUnAvailableAlert()
		{
			SCUtilities.ShowAlertDialogForKey("VIDEO_AD_UNAVAILABLE_TITLE", "VIDEO_AD_UNAVAILABLE_DESC");
		}

		/// <summary>
		/// After a purchase, a player with no social account connected is invited to connect one.
		/// </summary>
		public void CheckAndShowGPGSorFacebookReminderDialogAfterInAppPurchase()
		{
			if(!CFacebookHandler.SharedManager().IsSessionOpen())
			{
				OpenDialog("FacebookLoginAlertDialog", eDialogID.eDialogID_SocialLoginReminder);
			}
		}

		/// <summary>
		/// The order view's button on the HUD.
		/// </summary>
		public void OnOrderViewButtonTapped()
		{
			SceneHandler.Instance().ShowDialogScene("OrderViewScene", (int)eDialogID.eDialogID_OrderView, transform, false);
		}

		public void HideOfferPackControl()
		{
			mOfferPackControl.SetActive(false);
		}

		public void ShowOverlayMessage(string inMessageKey)
		{
			mOverlayMessage.text = CLocalizationManager.Instance().GetLocalizedStringForKey(inMessageKey, inMessageKey);
			mOverlayMessage.gameObject.SetActive(true);
		}

		public void HideOverlayMessage()
		{
			mOverlayMessage.gameObject.SetActive(false);
		}

		public void ShowCashCollectingAnimation(Vector3 inSourcePosition, int inCash)
		{
			ShowCollectingText(inSourcePosition, inCash, CLocalizationManager.Instance().GetLocalizedStringForKey("CASH", "Cash"));
		}

		public void ShowCoinsCollectingAnimation(Vector3 inSourcePosition, int inCoins)
		{
			ShowCollectingText(inSourcePosition, inCoins, CLocalizationManager.Instance().GetLocalizedStringForKey("COINS", "Coins"));
		}

		public void ShowGoodiesCollectionAnimation(int inGoodies)
		{
			ShowCollectingText(Vector3.zero, inGoodies, CLocalizationManager.Instance().GetLocalizedStringForKey("GOODIES", "Goodies"));
		}

		private DialogScene OpenDialog(string inPrefabName, eDialogID inDialogId)
		{
			return SceneHandler.Instance().ShowDialogScene(inPrefabName, (int)inDialogId, transform, true);
		}

		/// <summary>
		/// A "+N Name" text rising from inSourcePosition over the HUD, gone after a moment.
		/// </summary>
		private void ShowCollectingText(Vector3 inSourcePosition, int inCount, string inCurrencyName)
		{
			GameObject aTextObject = new GameObject("CollectingText");
			aTextObject.transform.SetParent(transform, false);
			aTextObject.transform.position = inSourcePosition;
			aTextObject.AddComponent<Text>().text = "+" + inCount + " " + inCurrencyName;
			Destroy(aTextObject, kCollectingTextSeconds);
		}

		/// <summary>
		/// The Settings button on the HUD.
		/// </summary>
		public void OnSettingsButtonTapped()
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			OpenDialog("SettingsScene", eDialogID.eDialogID_Settings);
		}

		public void ShowAdvancedSettingScene()
		{
			OpenDialog("AdvancedSettingScene", eDialogID.eDialogID_AdvancedSettings);
		}

		public void ShowAboutScene()
		{
			OpenDialog("AboutScene", eDialogID.eDialogID_About);
		}

		/// <summary>
		/// inCanClose lets a tap outside the dialog close it; the first naming must be finished.
		/// </summary>
		public void ShowChangeRestaurantNameDialog(bool inCanClose)
		{
			DialogScene aDialogScene = OpenDialog("ChangeRestaurantNameDialog", eDialogID.eDialogID_ChangeRestaurantName);
			aDialogScene.CanCloseDialogForOutsideTap = inCanClose;
		}

		public void ShowChangeLanguageScene()
		{
			OpenDialog("LanguageSelectionDialog", eDialogID.eDialogID_LanguageSelection);
		}

		public void ShowLocalNotificationSelectionDialog()
		{
			OpenDialog("LocalNotificationSelectionDialog", eDialogID.eDialogID_LocalNotificationSelection);
		}
	}
}
