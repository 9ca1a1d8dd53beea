using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The chef's challenge calendars of the calendar-event config ("events" list). Asked about an
	/// event that is not in the config, every getter answers 0 (empty text).
	/// </summary>
	public partial class SCDailyCalendarEventConfigManager
	{
		private static readonly SCDailyCalendarEventConfig kNoEvent = new SCDailyCalendarEventConfig(null);

		private static readonly SCDailyCalendarRewardDayInfo kNoRewardDay = new SCDailyCalendarRewardDayInfo(null);

		protected List<SCDailyCalendarEventConfig> mEvents = new List<SCDailyCalendarEventConfig>();

		private static readonly SCDailyCalendarEventConfigManager instance = new SCDailyCalendarEventConfigManager();

		public static SCDailyCalendarEventConfigManager Instance
		{
			get { return instance; }
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mEvents = SCJsonValue.GetRows(inJsonValue, "events", aRow => new SCDailyCalendarEventConfig(aRow));
		}

		/// <summary>
		/// The event running now, or 0.
		/// </summary>
		public int GetCurrentCalendarEventId()
		{
			double aNow = SCGameTimeManager.Instance().GetCurrentTime();
			SCDailyCalendarEventConfig aEvent = mEvents.Find(aConfig => aConfig.mStartDate <= aNow && aNow < aConfig.mEndDate);
			return (aEvent != null) ? aEvent.mId : 0;
		}

		/// <summary>
		/// The next event to start (the one announced as coming soon), or 0.
		/// </summary>
		public int GetEventIdForEventAfterComingSoon()
		{
			double aNow = SCGameTimeManager.Instance().GetCurrentTime();
			SCDailyCalendarEventConfig aNextEvent = null;
			foreach (SCDailyCalendarEventConfig aEvent in mEvents)
			{
				if (aEvent.mStartDate > aNow && (aNextEvent == null || aEvent.mStartDate < aNextEvent.mStartDate))
				{
					aNextEvent = aEvent;
				}
			}
			return (aNextEvent != null) ? aNextEvent.mId : 0;
		}

		public double GetCalendarEventStartDate(int inEventId)
		{
			return GetEvent(inEventId).mStartDate;
		}

		public string GetCalendarEventHeaderText(int inEventId)
		{
			return GetEvent(inEventId).mHeaderText;
		}

		public int GetCalendarEventChefHatType(int inEventId)
		{
			return GetEvent(inEventId).mChefHatType;
		}

		public int GetChefHatAdditionFactor(int inEventId)
		{
			return GetEvent(inEventId).mChefHatAdditionFactor;
		}

		public int GetNumberOfDaysOfEvent(int inEventId)
		{
			return GetEvent(inEventId).mNumberOfDays;
		}

		public int GetDecorOrMystryRewardCount(int inEventId)
		{
			return GetEvent(inEventId).mDecorOrMystryRewardCount;
		}

		public int GetMysteryBoxRewardCash(int inEventId)
		{
			return GetEvent(inEventId).mMysteryBoxRewardCash;
		}

		public int GetMysteryBoxRewardCoins(int inEventId)
		{
			return GetEvent(inEventId).mMysteryBoxRewardCoins;
		}

		public int GetMysteryBoxRewardGoodies(int inEventId)
		{
			return GetEvent(inEventId).mMysteryBoxRewardGoodies;
		}

		public int GetMysteryBoxRewardXp(int inEventId)
		{
			return GetEvent(inEventId).mMysteryBoxRewardXp;
		}

		public int GetBundleEntityTypeForDay(int inEventId, int inDay)
		{
			return GetRewardDay(inEventId, inDay).mBundleEntityId;
		}

		public int GetBundleSizeForDay(int inEventId, int inDay)
		{
			return GetRewardDay(inEventId, inDay).mBundleSize;
		}

		/// <summary>
		/// The last reward day before inDay, or 0 when there is none.
		/// </summary>
		public int GetPreviousRewardDayForDay(int inEventId, int inDay)
		{
			int aPreviousDay = 0;
			foreach (SCDailyCalendarRewardDayInfo aRewardDay in GetEvent(inEventId).mRewardDays)
			{
				if (aRewardDay.mDay < inDay && aRewardDay.mDay > aPreviousDay)
				{
					aPreviousDay = aRewardDay.mDay;
				}
			}
			return aPreviousDay;
		}

		/// <summary>
		/// The event inEventId; one with no values (no reward days) when the config has none.
		/// </summary>
		private SCDailyCalendarEventConfig GetEvent(int inEventId)
		{
			return mEvents.Find(aConfig => aConfig.mId == inEventId) ?? kNoEvent;
		}

		/// <summary>
		/// The reward day inDay of the event; one with no bundle when there is none.
		/// </summary>
		private SCDailyCalendarRewardDayInfo GetRewardDay(int inEventId, int inDay)
		{
			return GetEvent(inEventId).mRewardDays.Find(aRewardDay => aRewardDay.mDay == inDay) ?? kNoRewardDay;
		}
	}
}
