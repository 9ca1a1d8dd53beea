using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The chef's challenge calendars of the calendar-event config ("events" list). Asked about an
	/// event that is not in the config, every getter answers 0 (empty text).
	/// </summary>
	public partial class SCDailyCalendarEventConfigManager
	{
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
			SCDailyCalendarEventConfig aEvent = GetEvent(inEventId);
			return (aEvent != null) ? aEvent.mStartDate : 0.0;
		}

		public string GetCalendarEventHeaderText(int inEventId)
		{
			SCDailyCalendarEventConfig aEvent = GetEvent(inEventId);
			return (aEvent != null) ? aEvent.mHeaderText : string.Empty;
		}

		public int GetCalendarEventChefHatType(int inEventId)
		{
			SCDailyCalendarEventConfig aEvent = GetEvent(inEventId);
			return (aEvent != null) ? aEvent.mChefHatType : 0;
		}

		public int GetChefHatAdditionFactor(int inEventId)
		{
			SCDailyCalendarEventConfig aEvent = GetEvent(inEventId);
			return (aEvent != null) ? aEvent.mChefHatAdditionFactor : 0;
		}

		public int GetNumberOfDaysOfEvent(int inEventId)
		{
			SCDailyCalendarEventConfig aEvent = GetEvent(inEventId);
			return (aEvent != null) ? aEvent.mNumberOfDays : 0;
		}

		public int GetDecorOrMystryRewardCount(int inEventId)
		{
			SCDailyCalendarEventConfig aEvent = GetEvent(inEventId);
			return (aEvent != null) ? aEvent.mDecorOrMystryRewardCount : 0;
		}

		public int GetMysteryBoxRewardCash(int inEventId)
		{
			SCDailyCalendarEventConfig aEvent = GetEvent(inEventId);
			return (aEvent != null) ? aEvent.mMysteryBoxRewardCash : 0;
		}

		public int GetMysteryBoxRewardCoins(int inEventId)
		{
			SCDailyCalendarEventConfig aEvent = GetEvent(inEventId);
			return (aEvent != null) ? aEvent.mMysteryBoxRewardCoins : 0;
		}

		public int GetMysteryBoxRewardGoodies(int inEventId)
		{
			SCDailyCalendarEventConfig aEvent = GetEvent(inEventId);
			return (aEvent != null) ? aEvent.mMysteryBoxRewardGoodies : 0;
		}

		public int GetMysteryBoxRewardXp(int inEventId)
		{
			SCDailyCalendarEventConfig aEvent = GetEvent(inEventId);
			return (aEvent != null) ? aEvent.mMysteryBoxRewardXp : 0;
		}

		public int GetBundleEntityTypeForDay(int inEventId, int inDay)
		{
			SCDailyCalendarRewardDayInfo aRewardDay = GetRewardDay(inEventId, inDay);
			return (aRewardDay != null) ? aRewardDay.mBundleEntityId : 0;
		}

		public int GetBundleSizeForDay(int inEventId, int inDay)
		{
			SCDailyCalendarRewardDayInfo aRewardDay = GetRewardDay(inEventId, inDay);
			return (aRewardDay != null) ? aRewardDay.mBundleSize : 0;
		}

		/// <summary>
		/// The last reward day before inDay, or 0 when there is none.
		/// </summary>
		public int GetPreviousRewardDayForDay(int inEventId, int inDay)
		{
			int aPreviousDay = 0;
			SCDailyCalendarEventConfig aEvent = GetEvent(inEventId);
			if (aEvent != null)
			{
				foreach (SCDailyCalendarRewardDayInfo aRewardDay in aEvent.mRewardDays)
				{
					if (aRewardDay.mDay < inDay && aRewardDay.mDay > aPreviousDay)
					{
						aPreviousDay = aRewardDay.mDay;
					}
				}
			}
			return aPreviousDay;
		}

		private SCDailyCalendarEventConfig GetEvent(int inEventId)
		{
			return mEvents.Find(aConfig => aConfig.mId == inEventId);
		}

		private SCDailyCalendarRewardDayInfo GetRewardDay(int inEventId, int inDay)
		{
			SCDailyCalendarEventConfig aEvent = GetEvent(inEventId);
			return (aEvent != null) ? aEvent.mRewardDays.Find(aRewardDay => aRewardDay.mDay == inDay) : null;
		}
	}
}
