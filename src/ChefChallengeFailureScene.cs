/*
 * Shows the daily calendar challenge failure dialog. SetupScene fills the localized texts, wires
 * the close button and shows one of two mystery box images, picked by the decor or mystery reward
 * count of the current calendar event. Once the dialog has finished appearing, every daily
 * calendar main scene is closed. Both exit handlers mark the calendar event completed and send the
 * not-attempted event before the dialog closes. The talk-to-us handler also opens a support page
 * or the in-app mail window, or an alert when offline.
 */
using UnityEngine;
using Neuron;
using UnityEngine.UI;


namespace StarChef
{
	public class ChefChallengeFailureScene: DialogScene 
	{
		public Text    mHeaderText;
		public Text    mDescTextOne;
		public Text    mDescTextTwo;
		public Text    mTimeTextOne;
		public Text    mTimeTextTwo;
		public Image   mMysteryBoxOne;
		public Image   mMysteryBoxTwo;
		public Button  mCloseButton;

		private void Initilize()
		{
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mHeaderText, "dl_cal_fail_upstrng");
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mDescTextOne, "dl_cal_fail_dwnstrng1");
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mDescTextTwo, "dl_cal_fail_dwnstrng2");
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mTimeTextOne, "dl_cal_fail_dwnstrng3");
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mTimeTextTwo, "dl_cal_fail_dwnstrng4");
			// A new listener is added on each call; SetupScene is the only caller here, so it
			// should run once per dialog instance or the close tap would complete the event more
			// than once.
			mCloseButton.onClick.AddListener(() => OnCloseButtonTapped());


		}

		public override void SetupScene()
		{
			base.SetupScene();
			Initilize();
			// Both boxes are hidden first so that exactly one is visible after the branch below.
			mMysteryBoxOne.gameObject.SetActive(false);
			mMysteryBoxTwo.gameObject.SetActive(false);

			// Only a count of exactly 4 shows the second box; any other count, including 0, shows
			// the first.
			if(SCDailyCalendarEventConfigManager.Instance.GetDecorOrMystryRewardCount(SCDailyCalendarEventManager.Instance.GetDailyCalendarEventId()) == 4)
			{
				mMysteryBoxTwo.gameObject.SetActive(true);
			}
			else
			{
				mMysteryBoxOne.gameObject.SetActive(true);
			}
		}

		public override void DialogShowComplete(object inObject)
		{	
			base.DialogShowComplete(inObject);

			// The calendar scenes behind are closed only after the show finishes, so they stay on
			// screen during the transition.
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().CloseAllDailyCalendarMainScenes();
		}

		public void OnTalkToUsButtonTapped()
		{
			ShowTalkToUsPage();
			// The support page is opened before the event is completed and the dialog is closed.
			UpdateEventCompletion();
			CloseDialog();
		}

		public void OnCloseButtonTapped()
		{
			UpdateEventCompletion();
			CloseDialog();
		}

		public void UpdateEventCompletion()
		{
			SCDailyCalendarEventManager.Instance.CalendarEventCompleted();

			SCEventManager.Instance.SendDailyCalendarEventNotAttemptedEvent();
		}

		private void ShowTalkToUsPage()
		{
			// When offline, only the no-internet alert is shown and neither support window is
			// opened.
			if (SCNetworkInterface.Instance().IsConnectedToNetwork())
			{
				if (SCGameVariablesConfigManager.Instance().ShouldShowFreshDeskSupportPage())
				{
					SCAudioManager.SC_STOP_MUSIC();
					// Music is stopped and the stored unread message count is reset to 0 before
					// the FAQ page opens.
					PlayerPrefs.SetInt("unread_msg_cnt", 0);
					SCHelpshiftHandler.Instance().ShowFAQs(1);
				}
				else 
				{	
					CInAppMailManager inAppMailManagerObject = CInAppMailManager.Instance;
					inAppMailManagerObject.DisplayTalkToUsMailWindow();
				}
			} 
			else
			{
				SCUtilities.ShowAlertDialogForKey("NO_INTERNET_TITLE", "NO_INTERNET_DESC");
			}
		}
	}
}
