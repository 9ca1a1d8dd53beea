/*
 * Shows the share dialog after a daily-calendar challenge succeeds. SetupScene fills the four
 * texts and wires the Facebook and share buttons. When a Facebook session is already open and the
 * checkbox exists, it also ticks the checkbox and enables sharing. The share button posts a feed
 * story only while mCanShareOnFB is true, always sends the completion gift to friends, and closes
 * the dialog half a second later.
 */
using UnityEngine;
using Neuron;
using UnityEngine.UI;
using System.Collections.Generic;

namespace StarChef{
	public class ChefChallengeShareYourSuccess : DialogScene
	{
		public Text mHeader;
		public Text mDescription;
		public Text mTimeLineShare;
		public Text mShareText;

		public Button mFBButton;
		public Button mShareButton;
		public Button mCloseButton;

		public Toggle mFBCheckBox;

		private bool mCanShareOnFB;

		void Start()
        {
            mCloseButton.onClick.AddListener(CloseDialog);          
        }

		public override void SetupScene()
		{
			base.SetupScene ();

            SCTextConfigManager.Instance().ApplyTextToTextComponent(mHeader, "dl_cal_succ_dia_upstrng1", false, false, false);
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mDescription, "dl_cal_succ_dia_upstrng2", false, false, false);
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mTimeLineShare , "dl_cal_succ_dia_share_txt", false, false, false);
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mShareText , "dl_cal_succ_dia_collect_txt", false, false, false);

			mFBButton.onClick.AddListener(OnFBButtonTapped);
			mShareButton.onClick.AddListener(OnShareButtonTapped);

			if(CFacebookHandler.SharedManager().IsSessionOpen())
			{
				if(mFBCheckBox != null)
				{
					mFBCheckBox.isOn = true;
					mCanShareOnFB = true;
				}	
			}
		}

		public override void OnDestroy()
		{
			mFBButton.onClick.RemoveListener(OnFBButtonTapped);
			mShareButton.onClick.RemoveListener(OnShareButtonTapped);
			base.OnDestroy();
		}

		/// <summary>
		/// Copies the checkbox state into mCanShareOnFB, which decides whether the share button
		/// posts to Facebook.
		/// </summary>
		public void OnCheckBoxTapped()
		{
			if(mFBCheckBox.isOn)
			{
				mCanShareOnFB = true;
			}
			else
			{
				mCanShareOnFB = false;
			}
		}

		public void OnFBButtonTapped()
		{
			SCFacebookFriend.Instance.LoginToFacebook();
		}

		public void OnShareButtonTapped()
		{
			// When sharing is off, a login is requested but the flag is not changed here, so this
			// tap does not post; the gift and the delayed close below still run.
			if(!mCanShareOnFB)
			{
				SCFacebookFriend.Instance.LoginToFacebook();
			}

			if(mCanShareOnFB)
			{
				ShareSuccessOnFacebook();
				SCEventManager.Instance.SendDailyCalendarFBShareEvent();
			}

			SCDailyCalendarEventManager.Instance.SendCalendarEventCompletionGiftToFriends();

			LeanTween.delayedCall(0.5f ,() => {
				CloseDialog();
			});
		}

		private void ShareSuccessOnFacebook()
		{
			string title = CLocalizationManager.Instance().GetLocalizedStringForKey("DL_CAL_FB_SHARE_HDR", string.Empty);
			string caption = string.Empty;
			string description = CLocalizationManager.Instance().GetLocalizedStringForKey("DL_CAL_FB_SHARE_DESC_MYST_BOX", string.Empty);
			string image = "http://www.gameshare.example/share_images/mystery_box.jpg";

			// The feed dialog receives the share link from game configuration, the localized title
			// and description, an empty caption and a fixed image URL, each under the handler's
			// key.
			Dictionary<string , object>  inDictForLink = new Dictionary<string, object>();
			inDictForLink.Add(CFacebookHandler.kFBShareLink , SCGameVariablesConfigManager.Instance().GetFBShareLink());
			inDictForLink.Add(CFacebookHandler.kFBShareName , title);
			inDictForLink.Add(CFacebookHandler.kFBShareCaption , caption);
			inDictForLink.Add(CFacebookHandler.kFBShareDescription , description);
			inDictForLink.Add(CFacebookHandler.kFBShareImageURL , image);

			CFacebookHandler.SharedManager().ShareUsingFeedDialog(inDictForLink, this);
		}
	}
}
