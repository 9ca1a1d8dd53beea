/*
 * Parses the calendar events once in InitFromJSON and then answers questions about them by event
 * id. Two lookups choose an id from the current game time; all the other getters read one event,
 * that event's settings row for the player's level, or one of its reward days. When a lookup finds
 * nothing, it falls back to a shared static empty instance rather than null, so callers can read
 * fields without null checks. Until InitFromJSON runs the list is empty, so every query takes that
 * fallback.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

namespace StarChef
{
	/// <summary>
	/// The chef's challenge calendars of the calendar-event config (cal_evnt_infos: "events", each
	/// with its "levels" by player level and its crop "reward_days"). Asked about an event that is
	/// not in the config, every getter answers 0 (empty text).
	/// </summary>
	public partial class SCDailyCalendarEventConfigManager
	{
		/// <summary>
		/// Built by the same parser as real events, but from no row; GetEvent returns this shared
		/// instance for any id that is not in mEvents.
		/// </summary>
		private static readonly SCDailyCalendarEventInfo kNoEvent = MakeEventInfo(null);

		/// <summary>
		/// Returned by GetLevelInfo when no level row applies, so the level-based getters read the
		/// zero-filled defaults of a new instance.
		/// </summary>
		private static readonly SCDailyCalendarEventLevelInfo kNoLevel = new SCDailyCalendarEventLevelInfo();

		/// <summary>
		/// IsRewardDay compares references against this instance, so a reward day found in the
		/// config can never be mistaken for it.
		/// </summary>
		private static readonly SCDailyCalendarRewardDayInfo kNoRewardDay = new SCDailyCalendarRewardDayInfo(null);

		protected List<SCDailyCalendarEventInfo> mEvents = new List<SCDailyCalendarEventInfo>();

		protected int mEasyPercentage;

		private static readonly SCDailyCalendarEventConfigManager instance = new SCDailyCalendarEventConfigManager();

		public static SCDailyCalendarEventConfigManager Instance
		{
			get { return instance; }
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			// Each call replaces the whole event list; events from an earlier load are dropped
			// rather than merged.
			mEvents = SCJsonValue.GetRows(inJsonValue, "events", MakeEventInfo);
			mEasyPercentage = SCJsonValue.GetInt(inJsonValue, "easy_perc", 0);
		}

		private static SCDailyCalendarEventInfo MakeEventInfo(Dictionary<string, object> inJsonValue)
		{
			SCDailyCalendarEventInfo aEvent = new SCDailyCalendarEventInfo();
			aEvent.mCalendarEventId = SCJsonValue.GetInt(inJsonValue, "id", 0);
			aEvent.mCalendarEventStartDate = SCJsonValue.GetDouble(inJsonValue, "start", 0.0);
			aEvent.mCalendarEventEndDate = SCJsonValue.GetDouble(inJsonValue, "end", 0.0);
			aEvent.mCalendarEventHeader = SCJsonValue.GetString(inJsonValue, "header", string.Empty);
			aEvent.mCalendarEventChefHatType = SCJsonValue.GetInt(inJsonValue, "chef_hat_type", 0);
			aEvent.mNumberOfDays = SCJsonValue.GetInt(inJsonValue, "days", 0);
			aEvent.mDailyCalendarRewardAssetList = SCJsonValue.GetRows(inJsonValue, "reward_assets", aRow => SCJsonValue.GetString(aRow, "asset", string.Empty));
			aEvent.mSCDailyCalendarRewardDayInfoList = SCJsonValue.GetRows(inJsonValue, "reward_days", aRow => new SCDailyCalendarRewardDayInfo(aRow));
			// Keyed by the boxed level number, in config order. A repeated level number overwrites
			// the earlier row's value but keeps that key's original position.
			aEvent.mSCDailyCalendarEventLevelInfoMap = new OrderedDictionary();
			foreach (SCDailyCalendarEventLevelInfo aLevel in SCJsonValue.GetRows(inJsonValue, "levels", MakeLevelInfo))
			{
				aEvent.mSCDailyCalendarEventLevelInfoMap[(object)aLevel.mLevelNumber] = aLevel;
			}
			return aEvent;
		}

		private static SCDailyCalendarEventLevelInfo MakeLevelInfo(Dictionary<string, object> inJsonValue)
		{
			SCDailyCalendarEventLevelInfo aLevel = new SCDailyCalendarEventLevelInfo();
			aLevel.mLevelNumber = SCJsonValue.GetInt(inJsonValue, "level", 0);
			aLevel.mNumberOfRecipeGoals = SCJsonValue.GetInt(inJsonValue, "recipe_goals", 0);
			aLevel.mNumberOfCropGoals = SCJsonValue.GetInt(inJsonValue, "crop_goals", 0);
			aLevel.mMaxRecipeQuantity = SCJsonValue.GetInt(inJsonValue, "max_recipe_qty", 0);
			aLevel.mMaxCropQuantity = SCJsonValue.GetInt(inJsonValue, "max_crop_qty", 0);
			aLevel.mMinChefHat = SCJsonValue.GetInt(inJsonValue, "min_chef_hat", 0);
			aLevel.mMaxChefHat = SCJsonValue.GetInt(inJsonValue, "max_chef_hat", 0);
			aLevel.mChefHatAdditionFactor = SCJsonValue.GetInt(inJsonValue, "chef_hat_factor", 0);
			aLevel.mMysteryBoxRewardCash = SCJsonValue.GetInt(inJsonValue, "mb_cash", 0);
			aLevel.mMysteryBoxRewardCoins = SCJsonValue.GetInt(inJsonValue, "mb_coins", 0);
			aLevel.mMysteryBoxRewardGoodies = SCJsonValue.GetInt(inJsonValue, "mb_goodies", 0);
			aLevel.mMysteryBoxRewardXp = SCJsonValue.GetInt(inJsonValue, "mb_xp", 0);
			return aLevel;
		}

		/// <summary>
		/// The event running now, or 0.
		/// </summary>
		public int GetCurrentCalendarEventId()
		{
			double aNow = SCGameTimeManager.Instance().GetCurrentTime();
			// The first event in config order whose start is at or before now and whose end is
			// after now; the end is exclusive. With start 100 and end 200, the event runs at 100
			// and 199 but not at 200.
			SCDailyCalendarEventInfo aEvent = mEvents.Find(aInfo => aInfo.mCalendarEventStartDate <= aNow && aNow < aInfo.mCalendarEventEndDate);
			return (aEvent != null) ? aEvent.mCalendarEventId : 0;
		}

		/// <summary>
		/// The next event to start (the one announced as coming soon), or 0.
		/// </summary>
		public int GetEventIdForEventAfterComingSoon()
		{
			double aNow = SCGameTimeManager.Instance().GetCurrentTime();
			SCDailyCalendarEventInfo aNextEvent = null;
			foreach (SCDailyCalendarEventInfo aEvent in mEvents)
			{
				// Only events that start strictly after now count, and the earliest start wins. On
				// a tie, the strict comparison keeps whichever came first in config order.
				if (aEvent.mCalendarEventStartDate > aNow && (aNextEvent == null || aEvent.mCalendarEventStartDate < aNextEvent.mCalendarEventStartDate))
				{
					aNextEvent = aEvent;
				}
			}
			return (aNextEvent != null) ? aNextEvent.mCalendarEventId : 0;
		}

		/// <summary>
		/// Of the days whose goal is picked, the percent to be easy (0: the pick follows the streak).
		/// </summary>
		public int GetEasyPercentage()
		{
			return mEasyPercentage;
		}

		public double GetCalendarEventStartDate(int inEventId)
		{
			return GetEvent(inEventId).mCalendarEventStartDate;
		}

		public string GetCalendarEventHeaderText(int inEventId)
		{
			return GetEvent(inEventId).mCalendarEventHeader;
		}

		public int GetCalendarEventChefHatType(int inEventId)
		{
			return GetEvent(inEventId).mCalendarEventChefHatType;
		}

		public int GetNumberOfDaysOfEvent(int inEventId)
		{
			return GetEvent(inEventId).mNumberOfDays;
		}

		/// <summary>
		/// How many decor or mystery rewards (blocks to unlock) the calendar has: its reward assets.
		/// </summary>
		public int GetDecorOrMystryRewardCount(int inEventId)
		{
			return GetEvent(inEventId).mDailyCalendarRewardAssetList.Count;
		}

		/// <summary>
		/// The settings of the event for the player's level: the row of the highest level reached.
		/// </summary>
		public SCDailyCalendarEventLevelInfo GetLevelInfo(int inEventId)
		{
			// Copies the map's values in insertion order so the rows can go to
			// SCJsonValue.GetRowForLevel; the player's level comes from GetCurrentUserLevelNumber.
			List<SCDailyCalendarEventLevelInfo> aLevels = new List<SCDailyCalendarEventLevelInfo>();
			foreach (SCDailyCalendarEventLevelInfo aLevel in GetEvent(inEventId).mSCDailyCalendarEventLevelInfoMap.Values)
			{
				aLevels.Add(aLevel);
			}
			// When no row applies, kNoLevel stands in, so the counts and rewards derived from it
			// all come out 0.
			return SCJsonValue.GetRowForLevel(aLevels, aLevel => aLevel.mLevelNumber, (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber()) ?? kNoLevel;
		}

		public int GetChefHatAdditionFactor(int inEventId)
		{
			return GetLevelInfo(inEventId).mChefHatAdditionFactor;
		}

		public int GetMysteryBoxRewardCash(int inEventId)
		{
			return GetLevelInfo(inEventId).mMysteryBoxRewardCash;
		}

		public int GetMysteryBoxRewardCoins(int inEventId)
		{
			return GetLevelInfo(inEventId).mMysteryBoxRewardCoins;
		}

		public int GetMysteryBoxRewardGoodies(int inEventId)
		{
			return GetLevelInfo(inEventId).mMysteryBoxRewardGoodies;
		}

		public int GetMysteryBoxRewardXp(int inEventId)
		{
			return GetLevelInfo(inEventId).mMysteryBoxRewardXp;
		}

		public int GetBundleEntityIdForDay(int inEventId, int inDay)
		{
			return GetRewardDay(inEventId, inDay).mBundleEntityId;
		}

		public int GetBundleSizeForDay(int inEventId, int inDay)
		{
			return GetRewardDay(inEventId, inDay).mBundleSize;
		}

		public bool IsRewardDay(int inEventId, int inDay)
		{
			// True only when GetRewardDay found a configured day; an unknown event or day yields
			// the kNoRewardDay sentinel.
			return GetRewardDay(inEventId, inDay) != kNoRewardDay;
		}

		/// <summary>
		/// The last reward day before inDay, or 0 when there is none.
		/// </summary>
		public int GetPreviousRewardDayForDay(int inEventId, int inDay)
		{
			// The list's order does not matter because every entry is scanned. With reward days 3,
			// 7 and 10, inDay 8 gives 7, while inDay 3 gives 0 since the comparison is strict.
			int aPreviousDay = 0;
			foreach (SCDailyCalendarRewardDayInfo aRewardDay in GetEvent(inEventId).mSCDailyCalendarRewardDayInfoList)
			{
				if (aRewardDay.mDay < inDay && aRewardDay.mDay > aPreviousDay)
				{
					aPreviousDay = aRewardDay.mDay;
				}
			}
			return aPreviousDay;
		}

		private SCDailyCalendarEventInfo GetEvent(int inEventId)
		{
			// An id that matches no event, such as the 0 returned when nothing runs (unless an
			// event is configured with id 0), falls back to kNoEvent.
			return mEvents.Find(aInfo => aInfo.mCalendarEventId == inEventId) ?? kNoEvent;
		}

		private SCDailyCalendarRewardDayInfo GetRewardDay(int inEventId, int inDay)
		{
			// The first reward day in config order with the matching day number; a missing event
			// gives kNoEvent's reward-day list, which leads to kNoRewardDay.
			return GetEvent(inEventId).mSCDailyCalendarRewardDayInfoList.Find(aRewardDay => aRewardDay.mDay == inDay) ?? kNoRewardDay;
		}
	}
}
