/*
 * Shows a dialog asking the player to log in to Facebook. Awake wires the close and login buttons,
 * and SetupScene styles and localizes the three texts. The login button hands off to
 * SCFacebookFriend, and FacebookLoginDidComplete closes the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using UnityEngine.Events;

namespace StarChef
{
	public class FacebookLoginAlertDialog : DialogScene
	{
		public GameObject 	mBg;
		public Text 	mHeaderText;
		public Button 	mLoginControl;
		public GameObject mFbIcon;
		public Text 	mLoginText;
		public Text 	mDescText;
		public Button 	mCloseBtn;

		public override void Awake()
		{
			base.Awake ();

			// Listeners are added once per instance in Awake. The delegates call the public
			// handlers, so those handlers can also be invoked directly.
			mCloseBtn.onClick.AddListener( delegate() { this.OnClickCloseButton(); } );
			mLoginControl.onClick.AddListener( delegate() { this.OnClickLoginControl(); } );
		}

		public override void SetupScene()
		{
			base.SetupScene();

			Text localize = mHeaderText;
			// Each of the three texts gets its config style by key first, and then its localized
			// string.
			SCTextConfigManager.Instance().ApplyTextToTextComponent( localize, "fb_lgn_alt_head" );
			localize.SetText (CLocalizationManager.Instance().GetLocalizedStringForKey ("FB_LGN_ALT_HEAD"));

			localize = mDescText;
			SCTextConfigManager.Instance().ApplyTextToTextComponent( localize, "fb_lgn_alt_desc" );
			localize.SetText (CLocalizationManager.Instance().GetLocalizedStringForKey ("FB_LGN_ALT_DESC"));

			localize = mLoginText;
			SCTextConfigManager.Instance().ApplyTextToTextComponent( localize, "fb_lgn_alt_ok" );
			localize.SetText (CLocalizationManager.Instance().GetLocalizedStringForKey ("FB_LGN_ALT_OK"));
		}

		public void OnClickCloseButton()
		{
			CloseDialog ();
		}

		public void OnClickLoginControl()
		{
			LoginToFacebook ();
		}

		public void LoginToFacebook()
		{
			SCFacebookFriend.Instance.LoginToFacebook();
		}

		public void FacebookLoginDidComplete()
		{
			CloseDialog ();
		}
	}
}
