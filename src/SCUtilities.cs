using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using Prime31;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// Shared helpers: device and platform facts, the player's language, config files (digest,
	/// inflate, JSON), currency parsing, day arithmetic and the queue of native alerts.
	/// </summary>
	public partial class SCUtilities
	{
		/// <summary>
		/// After inDelay seconds the object's texts and images fade to inAlpha over inTime;
		/// inWillStart hears the start and inDidEnd the end, each given the object.
		/// </summary>
		public static void Fade(GameObject inObject, float inTime, float inDelay, float inAlpha, Action<object> inWillStart = null, Action<object> inDidEnd = null)
		{
			LeanTween.value(inObject, 0f, 1f, inDelay).setOnComplete(() => {
				if(inWillStart != null)
				{
					inWillStart(inObject);
				}
				LeanTween.alpha(inObject, inAlpha, inTime).setOnComplete(() => {
					if(inDidEnd != null)
					{
						inDidEnd(inObject);
					}
				});
			});
		}

		/// <summary>
		/// One native alert waiting for, or showing, its answer.
		/// </summary>
		public class AlertInfo
		{
			public string mTitle;
			public string mMessage;
			public int mDialogId;
			public string mOkButton;
			public string mCancelButton;
		}

		// Android's AlertDialog themes: the device default light theme (API 14 and up), else Holo light.
		private const int kThemeDeviceDefaultLight = 5;
		private const int kThemeHoloLight = 3;

		// A screen of 7 inches across or more is a pad's.
		private const float kPadScreenInches = 7.0f;

		// The language the player picked; the device's language until then.
		private const string kSelectedLanguageKey = "selected_language";

		// The language flags: the normal image, and the selected one with this suffix.
		private const string kLanguageIconPath = "gen_texture/lang_";
		private const string kLanguageIconSelectedSuffix = "_sel";

		// The screen width the UI's sizes are given for.
		private const float kUIDesignWidth = 1024.0f;

		// How long a flying text stays over its object.
		private const float kFlyingTextSeconds = 1.5f;

		/// <summary>
		/// Alerts queued by the game; the first one is on screen. Empty when no alert of the game is up.
		/// </summary>
		public static List<AlertInfo> mAlertInfo = new List<AlertInfo>();

		/// <summary>
		/// True while a full-screen SDK view (purchase, video) is over the game.
		/// </summary>
		public static bool mDelayedBackSwitch = false;

		private static string sAdvertisingId = null;
		private static bool sAdvertisingIdRequested = false;

		/// <summary>
		/// The Android API level, read from the "API-NN" part of the OS description; 0 when absent.
		/// </summary>
		public static int GetSDKLevel()
		{
			Match aMatch = Regex.Match(SystemInfo.operatingSystem ?? string.Empty, @"API-(\d+)");
			return aMatch.Success ? int.Parse(aMatch.Groups[1].Value) : 0;
		}

		public static void setNativeTheme()
		{
			EtceteraAndroid.setAlertDialogTheme(GetSDKLevel() >= 14 ? kThemeDeviceDefaultLight : kThemeHoloLight);
		}

		/// <summary>
		/// The advertising id, asked for once and cached. Null until it has arrived, or when the
		/// player limits ad tracking.
		/// </summary>
		public static string GetAndroidADID()
		{
			if(!sAdvertisingIdRequested)
			{
				sAdvertisingIdRequested = Application.RequestAdvertisingIdentifierAsync((string advertisingId, bool trackingEnabled, string error) => {
					if(trackingEnabled && string.IsNullOrEmpty(error))
					{
						sAdvertisingId = advertisingId;
					}
				});
			}
			return sAdvertisingId;
		}

		public static string GetAndroidID()
		{
			return SystemInfo.deviceUniqueIdentifier;
		}

		public static string GetBundleIdentifier()
		{
			return Application.identifier;
		}

		public static void OpenAppSystemSettings()
		{
			Application.OpenURL("package:" + GetBundleIdentifier());
		}

		/// <summary>
		/// An eDeviceType, from the screen's size across.
		/// </summary>
		public static int GetDeviceType()
		{
			float aInches = Mathf.Sqrt(Screen.width * Screen.width + Screen.height * Screen.height) / Screen.dpi;
			return (int)(aInches >= kPadScreenInches ? eDeviceType.PAD : eDeviceType.PHONE);
		}

		/// <summary>
		/// The code of the player's language ("en", "fr", "zh-Hans"): the one picked in the game, else
		/// the device's; "en" when the device's has no code.
		/// </summary>
		public static string GetSelectedLanguage()
		{
			if(PlayerPrefs.HasKey(kSelectedLanguageKey))
			{
				return PlayerPrefs.GetString(kSelectedLanguageKey);
			}
			switch(Application.systemLanguage)
			{
			case SystemLanguage.Chinese:
			case SystemLanguage.ChineseSimplified:
				return "zh-Hans";
			case SystemLanguage.ChineseTraditional:
				return "zh-Hant";
			}
			foreach(CultureInfo aCulture in CultureInfo.GetCultures(CultureTypes.NeutralCultures))
			{
				if(aCulture.EnglishName == Application.systemLanguage.ToString())
				{
					return aCulture.Name;
				}
			}
			return "en";
		}

		public static void SetSelectedLanguage(string inLanguage)
		{
			PlayerPrefs.SetString(kSelectedLanguageKey, inLanguage);
			PlayerPrefs.Save();
		}

		/// <summary>
		/// Speed-ups cost nothing while the tutorial runs.
		/// </summary>
		public static bool IsSpeedUpFree()
		{
			return SCTutorialManager.Instance().GetIsTutorialActive();
		}

		public static void ScaleUpAndDownAnimation(GameObject inObject)
		{
			AnimationManager.Instance().LoadGuideAnimationForElement(inObject, "guide/button_resize_anim", true);
		}

		public static void RemoveAnimationWithTag(Neuron.CRenderElement inElement, uint inTag)
		{
			inElement.RemoveAnimationWithTag((int)inTag);
		}

		public static bool IsDeviceIPad()
		{
			return false;
		}

		public static bool IsDeviceIPhone4()
		{
			return false;
		}

		/// <summary>
		/// The MD5 digest, in lower-case hex, of the app's file at that path (its downloaded copy when
		/// there is one); empty when there is no such file.
		/// </summary>
		public static string GetMD5DigestForFileAtPath(string inPath)
		{
			byte[] aBytes = CFileManager.GetFileContentAsByteArray(CPathUtilities.GetEffectivePathForPath(inPath));
			return (aBytes == null) ? string.Empty : Convert.ToHexStringLower(MD5.HashData(aBytes));
		}

		public static bool RemoveFileAtPath(string inPath)
		{
			if(!File.Exists(inPath))
			{
				return false;
			}
			File.Delete(inPath);
			return true;
		}

		/// <summary>
		/// Inflates gzip data (inIsRawDeflate: deflate data without the gzip header) into UTF-8 text.
		/// False, with empty text, when the data does not inflate.
		/// </summary>
		public static bool GzipInflate(byte[] inData, out string outText, bool inIsRawDeflate)
		{
			try
			{
				using(MemoryStream aInput = new MemoryStream(inData))
				using(Stream aInflater = inIsRawDeflate ? new DeflateStream(aInput, CompressionMode.Decompress) : new GZipStream(aInput, CompressionMode.Decompress))
				using(StreamReader aReader = new StreamReader(aInflater, Encoding.UTF8))
				{
					outText = aReader.ReadToEnd();
				}
				return true;
			}
			catch(InvalidDataException)
			{
				outText = string.Empty;
				return false;
			}
		}

		/// <summary>
		/// JSON text as Dictionary&lt;string, object&gt;, List&lt;object&gt;, long, double, string or bool; null
		/// when it is not JSON.
		/// </summary>
		public static object Deserialize(string inJson)
		{
			return MiniJSON.Json.Deserialize(inJson);
		}

		public static byte[] Base64DecodeToByte(string inBase64)
		{
			return Convert.FromBase64String(inBase64);
		}

		/// <summary>
		/// The amount in a localized price such as "$4.99", "4,99 €" or "1.234,56 €"; 0 when there is
		/// no number. A last separator followed by one or two digits is the decimal point; any
		/// other separator groups thousands.
		/// </summary>
		public static double GetDoubleValueFromCurrency(string inCurrency)
		{
			string aNumber = Regex.Match(inCurrency ?? string.Empty, @"\d[\d.,]*").Value.TrimEnd('.', ',');
			if(aNumber.Length == 0)
			{
				return 0.0;
			}
			int aLastSeparator = aNumber.LastIndexOfAny(new char[] { '.', ',' });
			int aDecimals = (aLastSeparator < 0) ? 0 : aNumber.Length - aLastSeparator - 1;
			string aWhole = (aDecimals == 1 || aDecimals == 2) ? aNumber.Substring(0, aLastSeparator) : aNumber;
			string aFraction = (aDecimals == 1 || aDecimals == 2) ? aNumber.Substring(aLastSeparator + 1) : "0";
			aWhole = aWhole.Replace(".", string.Empty).Replace(",", string.Empty);
			return double.Parse(aWhole + "." + aFraction, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Whole calendar days (local time) from one time in seconds to another; negative when the
		/// second is earlier.
		/// </summary>
		public static int GetDayDifference(double inFromTime, double inToTime)
		{
			DateTime aFromDay = DateTimeOffset.FromUnixTimeMilliseconds((long)(inFromTime * 1000.0)).LocalDateTime.Date;
			DateTime aToDay = DateTimeOffset.FromUnixTimeMilliseconds((long)(inToTime * 1000.0)).LocalDateTime.Date;
			return (int)(aToDay - aFromDay).TotalDays;
		}

		/// <summary>
		/// A one-button alert whose title and message are localization keys.
		/// </summary>
		public static void ShowAlertDialogForKey(string inTitleKey, string inMessageKey)
		{
			ShowAlertDialogForString(inTitleKey, CLocalizationManager.Instance().GetLocalizedStringForKey(inMessageKey));
		}

		/// <summary>
		/// Queues a native alert; it is shown at once when no other alert of the game is up. An
		/// empty inCancel gives a single button. The answer is handled by inDialogId.
		/// </summary>
		public static void ShowAlertDialogForStringOKCancel(string inTitle, string inMessage, int inDialogId, string inOk, string inCancel)
		{
			AlertInfo aAlertInfo = new AlertInfo();
			aAlertInfo.mTitle = inTitle;
			aAlertInfo.mMessage = inMessage;
			aAlertInfo.mDialogId = inDialogId;
			aAlertInfo.mOkButton = inOk;
			aAlertInfo.mCancelButton = inCancel;
			mAlertInfo.Add(aAlertInfo);
			if(mAlertInfo.Count == 1)
			{
				ShowFirstAlert();
			}
		}

		private static void ShowFirstAlert()
		{
			AlertInfo aAlertInfo = mAlertInfo[0];
			EtceteraAndroidManager.alertButtonClickedEvent += OnAlertButtonClicked;
			EtceteraAndroidManager.alertCancelledEvent += OnAlertCancelled;
			setNativeTheme();
			if(string.IsNullOrEmpty(aAlertInfo.mCancelButton))
			{
				EtceteraAndroid.showAlert(aAlertInfo.mTitle, aAlertInfo.mMessage, aAlertInfo.mOkButton);
			}
			else
			{
				EtceteraAndroid.showAlert(aAlertInfo.mTitle, aAlertInfo.mMessage, aAlertInfo.mOkButton, aAlertInfo.mCancelButton);
			}
		}

		private static void OnAlertButtonClicked(string inButton)
		{
			AlertDidFinish(inButton == mAlertInfo[0].mOkButton);
		}

		private static void OnAlertCancelled()
		{
			AlertDidFinish(false);
		}

		/// <summary>
		/// Removes the answered alert, acts on its dialog id and shows the next queued one.
		/// </summary>
		private static void AlertDidFinish(bool inIsOk)
		{
			EtceteraAndroidManager.alertButtonClickedEvent -= OnAlertButtonClicked;
			EtceteraAndroidManager.alertCancelledEvent -= OnAlertCancelled;
			AlertInfo aAlertInfo = mAlertInfo[0];
			mAlertInfo.RemoveAt(0);
			// An alert that the answer itself queues while none waits is shown as it is queued.
			bool aIsNextWaiting = (mAlertInfo.Count > 0);
			DebugLog.Log("Alert " + aAlertInfo.mDialogId + " answered " + (inIsOk ? "OK" : "Cancel"));
			switch((eDialogID)aAlertInfo.mDialogId)
			{
			case eDialogID.eDialogID_ExitGame:
				if(inIsOk)
				{
					Application.Quit();
				}
				break;
			case (eDialogID)SCStarChefDelegate.kLoadingErrorAlertId:
			case (eDialogID)SCStarChefDelegate.kLoadingErrorAgainAlertId:
				if(inIsOk)
				{
					SCGameConfigManager.Instance().LoadGameConfig();
				}
				break;
			}
			if(aIsNextWaiting)
			{
				ShowFirstAlert();
			}
		}

		public static void OpenURL(string inURL)
		{
			DebugLog.Log("Opening " + inURL);
			Application.OpenURL(inURL);
		}

		public static string GetNormalImagePathForLanguageKey(string inLanguageKey)
		{
			return kLanguageIconPath + inLanguageKey;
		}

		public static string GetSelectedImagePathForLanguageKey(string inLanguageKey)
		{
			return kLanguageIconPath + inLanguageKey + kLanguageIconSelectedSuffix;
		}

		/// <summary>
		/// The installed app's version name.
		/// </summary>
		public static string GetAndroidAPKAppVersion()
		{
			return Application.version;
		}

		/// <summary>
		/// The privacy policy's address in the player's language.
		/// </summary>
		public static string GetLocalizedPolicyURL()
		{
			return CLocalizationManager.Instance().GetLocalizedStringForKey("PRIVACY_POLICY_URL");
		}

		/// <summary>
		/// A width given for the design screen, on this screen.
		/// </summary>
		public static float GetUIScaledX(float inX)
		{
			return inX * Screen.width / kUIDesignWidth;
		}

		/// <summary>
		/// A time left as its two largest units ("1d 2h", "1h 5m", "5m 3s", "3s"); none left gives "0s".
		/// </summary>
		public static string GetShortStringForTime(double inSeconds)
		{
			TimeSpan aTime = TimeSpan.FromSeconds(Math.Max(0.0, Math.Ceiling(inSeconds)));
			if (aTime.Days > 0)
			{
				return string.Format("{0}d {1}h", aTime.Days, aTime.Hours);
			}
			if (aTime.Hours > 0)
			{
				return string.Format("{0}h {1}m", aTime.Hours, aTime.Minutes);
			}
			if (aTime.Minutes > 0)
			{
				return string.Format("{0}m {1}s", aTime.Minutes, aTime.Seconds);
			}
			return string.Format("{0}s", aTime.Seconds);
		}

		/// <summary>
		/// The localized text of inKey rises over inObject for a moment (below it when inAbove is
		/// false).
		/// </summary>
		public static void ShowFlyingTextForObject(GameObject inObject, string inKey, bool inAbove = true)
		{
			GameObject aTextObject = new GameObject("FlyingText");
			aTextObject.transform.SetParent(inObject.transform, false);
			aTextObject.AddComponent<UnityEngine.UI.Text>().text = CLocalizationManager.Instance().GetLocalizedStringForKey(inKey);
			UnityEngine.Object.Destroy(aTextObject, kFlyingTextSeconds);
		}

		/// <summary>
		/// A one-button alert titled by the key inTitleKey, with inMessage as it is.
		/// </summary>
		public static void ShowAlertDialogForString(string inTitleKey, string inMessage)
		{
			string aTitle = CLocalizationManager.Instance().GetLocalizedStringForKey(inTitleKey);
			string aOk = CLocalizationManager.Instance().GetLocalizedStringForKey("OK", "Ok");
			ShowAlertDialogForStringOKCancel(aTitle, inMessage, (int)eDialogID.eDialogID_None, aOk, string.Empty);
		}

		public static Neuron.CSize GetUIScaledSize(Neuron.CSize inSize)
		{
			return Neuron.CGeometry.CSizeMake(GetUIScaledX(inSize.width), GetUIScaledX(inSize.height));
		}

		/// <summary>
		/// The tutorial's second schema starts the player with a table to place on level 1; this game
		/// runs the first.
		/// </summary>
		public static bool IsTutorialSchemaType2()
		{
			return false;
		}

		/// <summary>
		/// inValue with a comma between thousands: 12345 gives "12,345".
		/// </summary>
		public static string GetThousandsSeparatedStringFromInt(int inValue)
		{
			return inValue.ToString("n0", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Seconds from inToTime to inFromTime (negative once inFromTime has passed).
		/// </summary>
		public static double GetTimeDifferenceInSeconds(double inFromTime, double inToTime)
		{
			return inFromTime - inToTime;
		}

		/// <summary>
		/// A config time on the game's clock, which already counts in the device's time.
		/// </summary>
		public static double GetLocalTime(double inTime)
		{
			return inTime;
		}

		public static bool IsRetina()
		{
			return Screen.dpi >= 200f;
		}

		public static string StringByDeletingPathExtenstion(string inPath)
		{
			return System.IO.Path.ChangeExtension(inPath, null);
		}

		public static string PathExtension(string inPath)
		{
			return System.IO.Path.GetExtension(inPath).TrimStart('.');
		}

		/// A one-button alert tagged inTag, its title and button named by keys.
		/// </summary>
		public static void ShowAlertDialogForString(string inTitleKey, string inMessage, uint inTag, string inOkKey)
		{
			string aTitle = CLocalizationManager.Instance().GetLocalizedStringForKey(inTitleKey);
			string aOk = CLocalizationManager.Instance().GetLocalizedStringForKey(inOkKey);
			ShowAlertDialogForStringOKCancel(aTitle, inMessage, (int)inTag, aOk, string.Empty);
		}
	}
}
