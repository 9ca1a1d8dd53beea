using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A chef's challenge calendar of the calendar-event config: when it runs, its header text key,
	/// the kind of chef hat it gives and the percent added to hats spent, how many days it lasts,
	/// its reward days, how many decor or mystery rewards it has and its mystery box contents.
	/// </summary>
	public partial class SCDailyCalendarEventConfig
	{
		public int mId;

		public double mStartDate;

		public double mEndDate;

		public string mHeaderText;

		public int mChefHatType;

		public int mChefHatAdditionFactor;

		public int mNumberOfDays;

		public int mDecorOrMystryRewardCount;

		public int mMysteryBoxRewardCash;

		public int mMysteryBoxRewardCoins;

		public int mMysteryBoxRewardGoodies;

		public int mMysteryBoxRewardXp;

		public List<SCDailyCalendarRewardDayInfo> mRewardDays;

		public SCDailyCalendarEventConfig(Dictionary<string, object> inJsonValue)
		{
			mId = SCJsonValue.GetInt(inJsonValue, "id", 0);
			mStartDate = SCJsonValue.GetDouble(inJsonValue, "start", 0.0);
			mEndDate = SCJsonValue.GetDouble(inJsonValue, "end", 0.0);
			mHeaderText = SCJsonValue.GetString(inJsonValue, "header", string.Empty);
			mChefHatType = SCJsonValue.GetInt(inJsonValue, "chef_hat_type", 0);
			mChefHatAdditionFactor = SCJsonValue.GetInt(inJsonValue, "chef_hat_factor", 0);
			mNumberOfDays = SCJsonValue.GetInt(inJsonValue, "days", 0);
			mDecorOrMystryRewardCount = SCJsonValue.GetInt(inJsonValue, "reward_count", 0);
			mMysteryBoxRewardCash = SCJsonValue.GetInt(inJsonValue, "mb_cash", 0);
			mMysteryBoxRewardCoins = SCJsonValue.GetInt(inJsonValue, "mb_coins", 0);
			mMysteryBoxRewardGoodies = SCJsonValue.GetInt(inJsonValue, "mb_goodies", 0);
			mMysteryBoxRewardXp = SCJsonValue.GetInt(inJsonValue, "mb_xp", 0);
			mRewardDays = SCJsonValue.GetRows(inJsonValue, "reward_days", aRow => new SCDailyCalendarRewardDayInfo(aRow));
		}
	}
}
