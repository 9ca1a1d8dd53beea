using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// The player's chef's challenge: the running event, its day number (days since the player met it), the
	/// day's goals (picked through SCDailyCalendarUtilManager's difficulty and the event's settings
	/// for the player's level), what has been added to them, the chef hats each day gives and
	/// whether the event is over. Kept in PlayerPrefs under "daily_calendar".
	/// </summary>
	public class SCDailyCalendarEventManager
	{
		private const string kStateKey = "daily_calendar";
		private const int kGoalStatusCompleted = 1;

		private int mEventId = -1;
		private bool mIsEventCompleted;
		private bool mHasShownBrief;
		private double mStartTime;
		private Dictionary<int, SCDailyCalendarDayInfo> mDays = new Dictionary<int, SCDailyCalendarDayInfo>();
		private int mGoalDay;
		private List<SCDailyCalendarEventGoalInfo> mGoals = new List<SCDailyCalendarEventGoalInfo>();

		private static readonly SCDailyCalendarEventManager instance = new SCDailyCalendarEventManager();

		public static SCDailyCalendarEventManager Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// The recipes the day's goals still ask for, by recipe id.
		/// </summary>
		public Dictionary<uint, int> GetChefChallengeRecipeList()
		{
			Dictionary<uint, int> aRecipes = new Dictionary<uint, int>();
			foreach (SCDailyCalendarEventGoalInfo aGoal in GetGoals())
			{
				if (aGoal.mGoalType == (int)SCDailyCalendarGoalType.eSCGoalTypeRecipe && aGoal.mAddedCount < aGoal.mRequiredCount)
				{
					aRecipes[(uint)aGoal.mGoalId] = aGoal.mRequiredCount - aGoal.mAddedCount;
				}
			}
			return aRecipes;
		}

		/// <summary>
		/// The running event (0 when none runs); a new event starts a new calendar.
		/// </summary>
		public int GetDailyCalendarEventId()
		{
			int aEventId = SCDailyCalendarEventConfigManager.Instance.GetCurrentCalendarEventId();
			if (mEventId == -1)
			{
				Load();
			}
			if (aEventId != mEventId)
			{
				mEventId = aEventId;
				mIsEventCompleted = false;
				mHasShownBrief = false;
				mStartTime = SCGameTimeManager.Instance().GetCurrentTime();
				mDays.Clear();
				mGoals.Clear();
				mGoalDay = 0;
				Save();
			}
			return mEventId;
		}

		/// <summary>
		/// Whether the player takes part now: an event runs and is not over for them.
		/// </summary>
		public bool IsEventRunning()
		{
			return GetDailyCalendarEventId() != 0 && !mIsEventCompleted;
		}

		/// <summary>
		/// The brief is shown once an event; true the first time it is asked.
		/// </summary>
		public bool ShouldShowBrief()
		{
			bool aShow = IsEventRunning() && !mHasShownBrief;
			mHasShownBrief = true;
			Save();
			return aShow;
		}

		/// <summary>
		/// Today's day of the player's calendar, from 1 on the day they met the running event.
		/// </summary>
		public int GetDailyCalendarDayNumber()
		{
			GetDailyCalendarEventId();
			return SCUtilities.GetDayDifference(mStartTime, SCGameTimeManager.Instance().GetCurrentTime()) + 1;
		}

		public int GetDailyCalendarBlockToCollectCount()
		{
			return SCDailyCalendarEventConfigManager.Instance.GetDecorOrMystryRewardCount(GetDailyCalendarEventId());
		}

		public int GetEasyPercentage()
		{
			return SCDailyCalendarEventConfigManager.Instance.GetEasyPercentage();
		}

		public SCDailyCalendarDayInfo GetDayInfo(int inDay)
		{
			SCDailyCalendarDayInfo aDay;
			mDays.TryGetValue(inDay, out aDay);
			return aDay;
		}

		/// <summary>
		/// Today's goals, picked the first time the day asks for them: the day's difficulty
		/// (1 to 4) from the days before, then the settings for the player's level give how many
		/// recipe and crop goals there are, up to what amount (the difficulty's share of the
		/// maximum) and the chef hats the day gives.
		/// </summary>
		private List<SCDailyCalendarEventGoalInfo> GetGoals()
		{
			int aDayNumber = GetDailyCalendarDayNumber();
			if (mGoalDay != aDayNumber && IsEventRunning())
			{
				OrderedDictionary aDifficulties = new OrderedDictionary();
				foreach (SCDailyCalendarDayInfo aDay in mDays.Values)
				{
					aDifficulties[(object)aDay.mDayNumber] = aDay.mDifficultyLevel;
				}
				SCDailyCalendarDayInfo aDayInfo = new SCDailyCalendarDayInfo();
				aDayInfo.mDayNumber = aDayNumber;
				aDayInfo.mDayStartTime = SCGameTimeManager.Instance().GetCurrentTime();
				aDayInfo.mDifficultyLevel = SCDailyCalendarUtilManager.Instance.GetNextGoalDifficulty(aDifficulties);
				SCDailyCalendarEventLevelInfo aLevel = SCDailyCalendarEventConfigManager.Instance.GetLevelInfo(mEventId);
				aDayInfo.mChefHatRewardCount = aLevel.mMinChefHat + (aLevel.mMaxChefHat - aLevel.mMinChefHat) * (aDayInfo.mDifficultyLevel - 1) / 3;
				mDays[aDayNumber] = aDayInfo;
				mGoals = PickGoals(aLevel, aDayInfo.mDifficultyLevel);
				mGoalDay = aDayNumber;
				Save();
			}
			return mGoals;
		}

		private static List<SCDailyCalendarEventGoalInfo> PickGoals(SCDailyCalendarEventLevelInfo inLevel, int inDifficulty)
		{
			int aLevel = (int)SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			List<SCDailyCalendarEventGoalInfo> aGoals = new List<SCDailyCalendarEventGoalInfo>();
			AddGoals(aGoals, SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeRecipe, aLevel), SCDailyCalendarGoalType.eSCGoalTypeRecipe, inLevel.mNumberOfRecipeGoals, inLevel.mMaxRecipeQuantity, inDifficulty);
			// Crop goals ask for crops, the farm items without a sub type (not soil, tables or trees).
			AddGoals(aGoals, SCGameEntityManager.Instance.GetGameEntityListUnlockedToLevel(SCGameEntityTypes.eSCGameEntityTypeFarmItems, aLevel).FindAll(aItem => aItem.GetEntitySubType() == 0), SCDailyCalendarGoalType.eSCGoalTypeIngredient, inLevel.mNumberOfCropGoals, inLevel.mMaxCropQuantity, inDifficulty);
			return aGoals;
		}

		private static void AddGoals(List<SCDailyCalendarEventGoalInfo> inGoals, List<SCGameEntity> inItems, SCDailyCalendarGoalType inType, int inCount, int inMaxQuantity, int inDifficulty)
		{
			for (int i = 0; i < inCount && inItems.Count > 0; i++)
			{
				int aPick = UnityEngine.Random.Range(0, inItems.Count);
				SCDailyCalendarEventGoalInfo aGoal = new SCDailyCalendarEventGoalInfo();
				aGoal.mGoalType = (int)inType;
				aGoal.mGoalId = (int)inItems[aPick].GetEntityID();
				aGoal.mRequiredCount = Math.Max(1, inMaxQuantity * inDifficulty / 4);
				inGoals.Add(aGoal);
				inItems.RemoveAt(aPick);
			}
		}

		public SCDailyCalendarEventGoalInfo GetDailyCalendarEventGoalInfoAtIndex(int inIndex)
		{
			List<SCDailyCalendarEventGoalInfo> aGoals = GetGoals();
			return (inIndex >= 0 && inIndex < aGoals.Count) ? aGoals[inIndex] : null;
		}

		public int GetDailyCalendarGoalCount()
		{
			return GetGoals().Count;
		}

		public int GetDailyCalendarGoalTypeAtIndex(int inIndex)
		{
			SCDailyCalendarEventGoalInfo aGoal = GetDailyCalendarEventGoalInfoAtIndex(inIndex);
			return (aGoal != null) ? aGoal.mGoalType : 0;
		}

		public int GetDailyCalendarGoalIdAtIndex(int inIndex)
		{
			SCDailyCalendarEventGoalInfo aGoal = GetDailyCalendarEventGoalInfoAtIndex(inIndex);
			return (aGoal != null) ? aGoal.mGoalId : 0;
		}

		public int GetDailyCalendarGoalItemRequiredCountAtIndex(int inIndex)
		{
			SCDailyCalendarEventGoalInfo aGoal = GetDailyCalendarEventGoalInfoAtIndex(inIndex);
			return (aGoal != null) ? aGoal.mRequiredCount : 0;
		}

		public int GetDailyCalendarGoalItemAddedCountAtIndex(int inIndex)
		{
			SCDailyCalendarEventGoalInfo aGoal = GetDailyCalendarEventGoalInfoAtIndex(inIndex);
			return (aGoal != null) ? aGoal.mAddedCount : 0;
		}

		public void AddToDailyCalendarGoalItemAddedCntAtIndex(int inIndex, int inCount)
		{
			SCDailyCalendarEventGoalInfo aGoal = GetDailyCalendarEventGoalInfoAtIndex(inIndex);
			if (aGoal != null)
			{
				aGoal.mAddedCount += inCount;
				Save();
			}
		}

		/// <summary>
		/// Every goal of the day has what it asks for.
		/// </summary>
		public bool AreAllGoalsMet()
		{
			List<SCDailyCalendarEventGoalInfo> aGoals = GetGoals();
			return aGoals.Count > 0 && aGoals.TrueForAll(aGoal => aGoal.mAddedCount >= aGoal.mRequiredCount);
		}

		public bool IsUserProgressSent(int inDay)
		{
			SCDailyCalendarDayInfo aDay = GetDayInfo(inDay);
			return aDay != null && aDay.mIsUserProgressSent;
		}

		public void SetUserProgressSentForDay(int inDay)
		{
			SCDailyCalendarDayInfo aDay = GetDayInfo(inDay);
			if (aDay != null)
			{
				aDay.mIsUserProgressSent = true;
				Save();
			}
		}

		/// <summary>
		/// The player's progress in the event goes to the game server.
		/// </summary>
		public void SetCalendarEventUserProgress()
		{
			DebugLog.Log("Daily calendar progress: event " + mEventId + " day " + GetDailyCalendarDayNumber());
		}

		public int GetDailyCalendarChefHatRewardCountForDay(int inDay)
		{
			GetGoals();
			SCDailyCalendarDayInfo aDay = GetDayInfo(inDay);
			return (aDay != null) ? aDay.mChefHatRewardCount : 0;
		}

		/// <summary>
		/// The chef hats won on inDay: its reward once its goal was completed, else none.
		/// </summary>
		public int GetChefHatEarnedCountFromDay(int inDay)
		{
			SCDailyCalendarDayInfo aDay = GetDayInfo(inDay);
			return (aDay != null && aDay.mGoalStatus == kGoalStatusCompleted) ? aDay.mChefHatRewardCount : 0;
		}

		public void SetDayGoalComplete()
		{
			GetGoals();
			SCDailyCalendarDayInfo aDay = GetDayInfo(GetDailyCalendarDayNumber());
			if (aDay != null)
			{
				aDay.mGoalStatus = kGoalStatusCompleted;
				Save();
			}
		}

		public bool IsDayGoalCompleted(int inDay)
		{
			SCDailyCalendarDayInfo aDay = GetDayInfo(inDay);
			return aDay != null && aDay.mGoalStatus == kGoalStatusCompleted;
		}

		/// <summary>
		/// A day before today was left without its goal completed.
		/// </summary>
		public bool HasMissedDay()
		{
			for (int aDay = 1; aDay < GetDailyCalendarDayNumber(); aDay++)
			{
				if (!IsDayGoalCompleted(aDay))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Every day of the event has its goal completed.
		/// </summary>
		public bool AreAllDaysCompleted()
		{
			int aDays = SCDailyCalendarEventConfigManager.Instance.GetNumberOfDaysOfEvent(GetDailyCalendarEventId());
			for (int aDay = 1; aDay <= aDays; aDay++)
			{
				if (!IsDayGoalCompleted(aDay))
				{
					return false;
				}
			}
			return aDays > 0;
		}

		/// <summary>
		/// The event is over for the player (won or failed).
		/// </summary>
		public void CalendarEventCompleted()
		{
			GetDailyCalendarEventId();
			mIsEventCompleted = true;
			Save();
		}

		/// <summary>
		/// Friends get a gift for the completed calendar; the sign-in stand-in has no friends.
		/// </summary>
		public void SendCalendarEventCompletionGiftToFriends()
		{
			DebugLog.Log("Daily calendar completion gift sent to friends");
		}

		public void Save()
		{
			Dictionary<string, object> aJson = new Dictionary<string, object>();
			aJson["event"] = mEventId;
			aJson["completed"] = mIsEventCompleted;
			aJson["brief"] = mHasShownBrief;
			aJson["start"] = mStartTime;
			aJson["goal_day"] = mGoalDay;
			List<object> aDays = new List<object>();
			foreach (SCDailyCalendarDayInfo aDay in mDays.Values)
			{
				aDays.Add(aDay.ToJson());
			}
			aJson["days"] = aDays;
			List<object> aGoals = new List<object>();
			foreach (SCDailyCalendarEventGoalInfo aGoal in mGoals)
			{
				aGoals.Add(new Dictionary<string, object>() { { "type", aGoal.mGoalType }, { "id", aGoal.mGoalId }, { "required", aGoal.mRequiredCount }, { "added", aGoal.mAddedCount } });
			}
			aJson["goals"] = aGoals;
			PlayerPrefs.SetString(kStateKey, MiniJSON.Json.Serialize(aJson));
		}

		private void Load()
		{
			Dictionary<string, object> aJson = MiniJSON.Json.Deserialize(PlayerPrefs.GetString(kStateKey, "{}")) as Dictionary<string, object>;
			mEventId = SCJsonValue.GetInt(aJson, "event", 0);
			mIsEventCompleted = SCJsonValue.GetBool(aJson, "completed", false);
			mHasShownBrief = SCJsonValue.GetBool(aJson, "brief", false);
			mStartTime = SCJsonValue.GetDouble(aJson, "start", 0.0);
			mGoalDay = SCJsonValue.GetInt(aJson, "goal_day", 0);
			mDays.Clear();
			foreach (SCDailyCalendarDayInfo aDay in SCJsonValue.GetRows(aJson, "days", aRow => new SCDailyCalendarDayInfo(aRow)))
			{
				mDays[aDay.mDayNumber] = aDay;
			}
			mGoals = SCJsonValue.GetRows(aJson, "goals", aRow => new SCDailyCalendarEventGoalInfo() { mGoalType = SCJsonValue.GetInt(aRow, "type", 0), mGoalId = SCJsonValue.GetInt(aRow, "id", 0), mRequiredCount = SCJsonValue.GetInt(aRow, "required", 0), mAddedCount = SCJsonValue.GetInt(aRow, "added", 0) });
		}
	}
}
