using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// The chef's challenge calendar: a date block for each day of the event (completed days
	/// ticked, today highlighted) and the key button, which offers the day's crop bundle on a
	/// reward day. Today's block opens the day's goals.
	/// </summary>
	public class ChefsChallengeCalendarScene : DialogScene
	{
		public Text mHeaderText;
		public ChefsChallengeDateBlockCellsHolder mDateBlockCellsHolder;
		public ChefsChallengeKeyButton mKeyButton;

		public override void SetupScene()
		{
			base.SetupScene();
			int aEventId = SCDailyCalendarEventManager.Instance.GetDailyCalendarEventId();
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mHeaderText, "dly_cal_scne_hdr");
			mHeaderText.text = CLocalizationManager.Instance().GetLocalizedStringForKey(SCDailyCalendarEventConfigManager.Instance.GetCalendarEventHeaderText(aEventId), string.Empty);
			UpdateDateBlocks();
		}

		/// <summary>
		/// Each day's block: its date, a tick once its goal is completed, today's highlight.
		/// </summary>
		public void UpdateDateBlocks()
		{
			int aEventId = SCDailyCalendarEventManager.Instance.GetDailyCalendarEventId();
			int aToday = SCDailyCalendarEventManager.Instance.GetDailyCalendarDayNumber();
			int aDays = SCDailyCalendarEventConfigManager.Instance.GetNumberOfDaysOfEvent(aEventId);
			if (mDateBlockCellsHolder.mDateBlockCells == null || mDateBlockCellsHolder.mDateBlockCells.Length != aDays)
			{
				mDateBlockCellsHolder.mDateBlockCells = new ChefsChallengeDateBlockCell[aDays];
				for (int i = 0; i < aDays; i++)
				{
					GameObject aCellObject = new GameObject("DateBlock" + (i + 1));
					aCellObject.transform.SetParent(mDateBlockCellsHolder.transform, false);
					mDateBlockCellsHolder.mDateBlockCells[i] = aCellObject.AddComponent<ChefsChallengeDateBlockCell>();
				}
			}
			for (int i = 0; i < aDays; i++)
			{
				ChefsChallengeDateBlockCell aCell = mDateBlockCellsHolder.mDateBlockCells[i];
				bool aIsCompleted = SCDailyCalendarEventManager.Instance.IsDayGoalCompleted(i + 1);
				aCell.mDateBlockDateText.text = (i + 1) + (aIsCompleted ? " done" : string.Empty);
				aCell.mDateBlockCompleted.SetActive(aIsCompleted);
				aCell.mDateBlockHighlight.SetActive(i + 1 == aToday);
			}
			bool aIsRewardDay = SCDailyCalendarEventConfigManager.Instance.IsRewardDay(aEventId, aToday) && !SCDailyCalendarUtilManager.Instance.IsCropBundleTaken();
			mKeyButton.mKeyButton.SetActive(aIsRewardDay);
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mKeyButton.mSncAmtText, "dly_cal_scne_key");
			mKeyButton.mSncAmtText.text = aIsRewardDay ? CLocalizationManager.Instance().GetLocalizedStringForKey("DLY_CAL_SCNE_KEY", "Crop bundle") : string.Empty;
		}

		/// <summary>
		/// Today's block: the day's goals, unless today's goal is already completed.
		/// </summary>
		public void OnTodayDateBlockTapped()
		{
			if (!SCDailyCalendarEventManager.Instance.IsDayGoalCompleted(SCDailyCalendarEventManager.Instance.GetDailyCalendarDayNumber()))
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowChefChallengeGoalScene();
			}
		}

		/// <summary>
		/// The key button: on a reward day, the crop bundle for chef hats, until it is taken.
		/// </summary>
		public void OnKeyButtonTapped()
		{
			if (mKeyButton.mKeyButton.activeSelf)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowChefChallengeRedeemCropRewardDialog();
			}
		}
	}
}
