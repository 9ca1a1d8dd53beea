/*
 * Runs the settings dialog, which toggles music and sound, signs in or out of Google Play Games
 * and Facebook, and opens the about, advanced, language, notification, rename and more-games
 * screens. SetupScene styles the labels and sets the two toggles from the stored device
 * preferences, then calls SetLanguageIcon and UpdateButtonStatus. UpdateButtonStatus is the shared
 * refresh that rewrites labels from SCDeviceProfileManager, SCGameCenterManager and
 * CFacebookHandler, and handlers call it after changing a preference or login. Several handlers
 * play a tap sound, and some send an SCEventNames event with a formatted payload before acting.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using UnityEngine.Events;
using Neuron;

namespace StarChef
{
	public class SettingsScene : DialogScene
	{
		public Text mHeaderText;
		public Text mAboutText;
		public Text mAdvanceSettingsText;
		public Text mCloudBackUpText;
		public Text mMusticStateText;
		public Text mSoundStateText;
		public Text mAmbienceStateText;
		public Text mLocalNotifText;
		public Text mLanguageText;
		public Button mGCLoginButton;
		public Button mLanguageButton;
		public Button mCloudBackUpIcon;
		public Toggle mMusicToggle;
		public Toggle mSoundToggle;

		void Start()
		{
			// Lets a tap outside the dialog close it. This is set in Start, not in SetupScene.
			this.CanCloseDialogForOutsideTap = true;
		}

		public override void SetupScene()
		{
			base.SetupScene();

			// Labels get their config style before their localized string. mAmbienceStateText gets
			// no string here and is filled only by UpdateButtonStatus.
			SCTextConfigManager.Instance().ApplyTextToTextComponent( mHeaderText, "settings_scene_header" );
			mHeaderText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("SETTINGS");
			SCTextConfigManager.Instance().ApplyTextToTextComponent( mAboutText, "settings_scene_long_button" );
			mAboutText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("ABOUT");
			SCTextConfigManager.Instance().ApplyTextToTextComponent( mAdvanceSettingsText, "settings_scene_long_button" );
			mAdvanceSettingsText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("ADV_SETTINGS");
			SCTextConfigManager.Instance().ApplyTextToTextComponent( mCloudBackUpText, "settings_scene_long_button" );
			mCloudBackUpText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("LOGIN_TO_FB");
			SCTextConfigManager.Instance().ApplyTextToTextComponent( mMusticStateText, "settings_scene_state" );
			SCTextConfigManager.Instance().ApplyTextToTextComponent( mSoundStateText, "settings_scene_state" );
			SCTextConfigManager.Instance().ApplyTextToTextComponent( mAmbienceStateText, "settings_scene_state" );
			SCTextConfigManager.Instance().ApplyTextToTextComponent( mLocalNotifText, "settings_scene_notif" );
			mLocalNotifText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("SETNG_NOTIF");
			SCTextConfigManager.Instance().ApplyTextToTextComponent( mLanguageText, "settings_scene_state" );
			mLanguageText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("LANGUAGE");

			// Besides the label, this sets the toggle position and enables the toggle's child
			// Button only while music is allowed. The sound block below does the same for sound.
			if(SCDeviceProfileManager.Instance.GetCanPlayMusic())
			{
				mMusticStateText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("ON");
				mMusicToggle.isOn = true;
				mMusicToggle.GetComponentInChildren<Button>().interactable = true;
			}
			else
			{
				mMusticStateText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("OFF");
				mMusicToggle.isOn = false;
				mMusicToggle.GetComponentInChildren<Button>().interactable = false;
			}

			if(SCDeviceProfileManager.Instance.GetCanPlaySound())
			{
				mSoundStateText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("ON");
				mSoundToggle.isOn = true;
				mSoundToggle.GetComponentInChildren<Button>().interactable = true;
			}
			else
			{
				mSoundStateText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("OFF");
				mSoundToggle.isOn = false;
				mSoundToggle.GetComponentInChildren<Button>().interactable = false;
			}
			// UpdateLanguage repeats these same two calls in the same order.
			SetLanguageIcon();
			UpdateButtonStatus();
		}

		/// <summary>
		/// Rewrites every label's text from current state but leaves toggle positions and their
		/// Buttons alone. It also re-reads the static labels, so a new language shows without
		/// rerunning SetupScene.
		/// </summary>
		public void UpdateButtonStatus()
		{
			//sound/music
			if(SCDeviceProfileManager.Instance.GetCanPlayMusic())
			{
				mMusticStateText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("ON");
			}
			else
			{
				mMusticStateText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("OFF");
			}

			if(SCDeviceProfileManager.Instance.GetCanPlaySound())
			{
				mSoundStateText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("ON");
			}
			else
			{
				mSoundStateText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("OFF");
			}

			// mAmbienceStateText shows the Google Play Games sign-in state, using the same
			// LOGOUT_OF_FB and LOGIN_TO_FB keys as the Facebook row.
			if(SCGameCenterManager.Instance.Authenticated == true)
			{
				mAmbienceStateText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("LOGOUT_OF_FB");
			}
			else
			{
				mAmbienceStateText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("LOGIN_TO_FB");
			}

			//fb
			if( CFacebookHandler.SharedManager().IsSessionOpen())
			{
				mCloudBackUpText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("LOGOUT_OF_FB");
				// The cloud backup icon is clickable only while a Facebook session is open.
				mCloudBackUpIcon.interactable = true;
			}
			else
			{
				mCloudBackUpText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("LOGIN_TO_FB");
				mCloudBackUpIcon.interactable = false;
			}

			mAboutText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("ABOUT");
			mAdvanceSettingsText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("ADV_SETTINGS");
			mLanguageText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("LANGUAGE");
			mHeaderText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("SETTINGS");
			mLocalNotifText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("SETNG_NOTIF");
		}

		public void OnCloseButtonClick(GameObject inButton)
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			CloseDialog();
		}
		public void OnMusicToggleValueChanged(GameObject inToggle)
		{
			// A call where the toggle already matches the stored preference changes nothing. One
			// example is a call raised when SetupScene assigns isOn.
			if(inToggle.GetComponent<Toggle>().isOn != SCDeviceProfileManager.Instance.GetCanPlayMusic())
			{
				SCAudioManager.SC_PLAY_SFX("tap");
				// The stored flag is flipped rather than set from isOn; once past the guard, both
				// give the same value.
				SCDeviceProfileManager.Instance.SetCanPlayMusic(!SCDeviceProfileManager.Instance.GetCanPlayMusic());
				string lPayload = string.Empty;
				// The payload gets (0,1) when music is now off and (1,0) when it is on. Music
				// stops, or restarts with SCDefaults.kDefaultMusic, to match.
				if(!SCDeviceProfileManager.Instance.GetCanPlayMusic())
				{
					lPayload = CUtilities.CStringWithFormat(SCEventNames.SETTING_SOUND_PAYLOAD,0,1);
					SCEventManager.Instance.SendEvent(SCEventNames.SETTING_MUSIC, lPayload);
					SCAudioManager.SC_STOP_MUSIC();
				}
				else
				{
					lPayload = CUtilities.CStringWithFormat(SCEventNames.SETTING_SOUND_PAYLOAD,1,0);
					SCEventManager.Instance.SendEvent(SCEventNames.SETTING_MUSIC, lPayload);
					SCAudioManager.SC_PLAY_MUSIC(SCDefaults.kDefaultMusic);
				}
				UpdateButtonStatus();
			}
		}
		public void OnSoundToggleValueChanged(GameObject inToggle)
		{
			if(inToggle.GetComponent<Toggle>().isOn != SCDeviceProfileManager.Instance.GetCanPlaySound())
			{
				string lPayload = string.Empty;
				// Muting follows the old flag, read before the flip below. If sound was on, all
				// sounds are muted and then the flag becomes false.
				if(SCDeviceProfileManager.Instance.GetCanPlaySound())
				{
					SCAudioManager.MuteAllSounds();
				}
				else
				{
					SCAudioManager.UnMuteAllSounds();
				}
				SCDeviceProfileManager.Instance.SetCanPlaySound(!SCDeviceProfileManager.Instance.GetCanPlaySound());
				UpdateButtonStatus();
				// The payload is built from the new flag, with the same (1,0) on and (0,1) off
				// order as the music handler. It is formatted with SETTING_SOUND_PAYLOAD but sent
				// as SETTING_SFX.
				if(SCDeviceProfileManager.Instance.GetCanPlaySound())
				{
					lPayload = CUtilities.CStringWithFormat(SCEventNames.SETTING_SOUND_PAYLOAD,1,0);
				}
				else
				{
					lPayload = CUtilities.CStringWithFormat(SCEventNames.SETTING_SOUND_PAYLOAD,0,1);
				}
				SCEventManager.Instance.SendEvent(SCEventNames.SETTING_SFX, lPayload);
			}
		}

		public void OnAmbienceButtonClick(GameObject inButton)
		{
			// Signing out needs Social.Active to be a PlayGamesPlatform, otherwise the cast
			// throws. The stored ID is then cleared to an empty string.
			if(SCGameCenterManager.Instance.Authenticated)
			{
				((GooglePlayGames.PlayGamesPlatform)Social.Active).SignOut();
				SCGameCenterManager.Instance.SetGameCenterID(string.Empty);
				UpdateButtonStatus();
			}
			else
			{
				// Labels refresh only inside the callback and only on success, so a failed sign-in
				// leaves them unchanged.
				SCGameCenterManager.Instance.Authenticate(delegate(bool success)
				{
					if(success)
					{
						DebugLog.Log("Logged GPGS");
						UpdateButtonStatus();
					}
				});
			}
		}

		public void OnITunesButtonClick(GameObject inButton)
		{
		}

		public void OnMoreGamesButtonClick(GameObject inButton)
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			string lPayload = string.Empty;
			// This and the advanced-settings handler send the identical SETTING_OTHER payload
			// (0,1,0,0), while the About handler sends (0,0,1,0).
			lPayload = CUtilities.CStringWithFormat(SCEventNames.SETTING_OTHER_PAYLOAD,0,1,0,0);
			SCEventManager.Instance.SendEvent(SCEventNames.SETTING_OTHER, lPayload);
			SCUtilities.OpenURL(SCDefaults.SC_MORE_GAMES);
		}

		public void OnAdvancedSettingsButtonClick()
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			string lPayload = string.Empty;
			lPayload = CUtilities.CStringWithFormat(SCEventNames.SETTING_OTHER_PAYLOAD,0,1,0,0);
			SCEventManager.Instance.SendEvent(SCEventNames.SETTING_OTHER, lPayload);
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowAdvancedSettingScene();
		}

		public void OnAboutButtonClick(GameObject inButton)
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			string lPayload = string.Empty;
			lPayload = CUtilities.CStringWithFormat(SCEventNames.SETTING_OTHER_PAYLOAD,0,0,1,0);
			SCEventManager.Instance.SendEvent(SCEventNames.SETTING_OTHER, lPayload);
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowAboutScene();
		}

		public void OnSupportButtonClick(GameObject inButton)
		{
			// Opens the configured like URL and records a click and an impression, with no tap
			// sound and no label refresh.
			SCUtilities.OpenURL(SCGameVariablesConfigManager.Instance().GetFbLikeURL());
			SCEventManager.Instance.SendLikeUsClicks(SCEventNames.SHARE_MEDIA_FACEBOOK);
			SCEventManager.Instance.SendFBLikeUsImpression(SCEventNames.FB_LIKE_LOC_SETTINGS);
		}

		public void OnChangeNameButtonClick(GameObject inButton)
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			// The settings dialog closes before the rename dialog opens, and true is passed to
			// ShowChangeRestaurantNameDialog.
			CloseDialog();
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowChangeRestaurantNameDialog(true);
		}

		public void OnCloudBackUpButtonClick(GameObject inButton)
		{
			SCAudioManager.SC_PLAY_SFX( "tap" );
			// Toggles the Facebook session, and the labels refresh right after the call.
			// FacebookLoginDidComplete refreshes them again whenever it is invoked.
			if( CFacebookHandler.SharedManager().IsSessionOpen() )
			{
				CFacebookHandler.SharedManager().LogOut();
			}
			else
			{
				SCFacebookFriend.Instance.LoginToFacebook();
			}

			UpdateButtonStatus();
		}
		public void OnLanguageButtonClick(GameObject inButton)
		{
			SCAudioManager.SC_PLAY_SFX( "tap" );
			ShowLanguageSelectionUI();
		}

		public void OnLocalNotifButtonClick( GameObject inButton )
		{
			SCAudioManager.SC_PLAY_SFX( "tap" );
			ShowLocalNotificationUI();
		}

		public void ShowLanguageSelectionUI()
		{
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowChangeLanguageScene();
		}

		public void ShowLocalNotificationUI()
		{
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowLocalNotificationSelectionDialog();
		}

		public void UpdateLanguage( )
		{
			// Reloads the language icon from the current selection, then relabels everything.
			SetLanguageIcon();
			UpdateButtonStatus();
		}

		public void FacebookLoginDidComplete()
		{
			UpdateButtonStatus();
		}

		public void SetLanguageIcon()
		{
			// Builds a two-entry list from the selected language key, with the normal image path
			// first and the selected path second. The list goes to SetGraphics on the language
			// button's GameObject.
			string selectedLanguage = SCUtilities.GetSelectedLanguage();
			string LanguageIconNormalPath = SCUtilities.GetNormalImagePathForLanguageKey( selectedLanguage );
			string LanguageIconSelectedPath = SCUtilities.GetSelectedImagePathForLanguageKey( selectedLanguage );
			List<string> graphicsPath = new List<string>();
			graphicsPath.Add( LanguageIconNormalPath );
			graphicsPath.Add( LanguageIconSelectedPath ) ;
			mLanguageButton.gameObject.SetGraphics( graphicsPath ) ;
		}
	}
}
