/*
 * Counts down to the next daily calendar event while a coming-soon notice is shown. Start styles
 * the texts and wires OK to close the dialog. Update recomputes the time left until the event
 * after the coming-soon one starts, every frame, and shows it as a short time string.
 */
using UnityEngine.UI;

namespace StarChef
{
    public class ChefChallengeCommingSoonDialog : DialogScene
    {
        #region IBStar methods

        public Text mDescription;
        public Text mOkText;
        public Text mHeaderText;
        public Text mTimeText;

        public Button mOkButton;

        // Use this for initialization
        void Start()
        {
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mHeaderText, "dly_cal_cmng_soon_hdr");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mDescription, "dly_cal_cmng_soon_desc");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mTimeText, "dly_cal_cmng_soon_time");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mOkText, "dly_cal_cmng_soon_ok");
            mOkButton.onClick.AddListener(OkButtonTapped);
        }

        // Update is called once per frame
        void Update()
        {
            double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
            double eventStartTime = SCDailyCalendarEventConfigManager.Instance.GetCalendarEventStartDate(SCDailyCalendarEventConfigManager.Instance.GetEventIdForEventAfterComingSoon());
            // The event's start date is converted to local time before its difference from the
            // current time is taken.
            double diffSec = SCUtilities.GetTimeDifferenceInSeconds(SCUtilities.GetLocalTime(eventStartTime), currentTime);
            mTimeText.text = SCUtilities.GetShortStringForTime(diffSec);
        }

        #endregion

        #region Event handlers

        public void OkButtonTapped()
        {
            CloseDialog();
        }

        #endregion
    }
}
