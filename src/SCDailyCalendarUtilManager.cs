/*
 * Keeps one calendar day's saved record and a shared helper that records today's crop bundle
 * purchase and picks the next goal difficulty, 1 to 4, from past difficulties.
 * GetNextGoalDifficulty stores its map in dayWiseMap, which both private pickers read, so they
 * only work after it sets the field. The streak-based picker always runs, and its result is
 * replaced by the quota-based one when the event's easy percentage is above zero.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace StarChef
{

/// <summary>
/// ToJson leaves out the start times and both shown flags, so these return to their defaults after
/// a save and reload through the dictionary constructor.
/// </summary>
public class SCDailyCalendarDayInfo {
	public int mDayNumber;
	public bool mHasShownUnlock;
	public bool mHasShownGoalItemScroll;
	public double mDayStartTime;
	public double mGoalStartTime;
	public int mGoalStatus;
	public int mDifficultyLevel;
	public int mChefHatRewardCount;			// keep track of total chefHatReward
	public int mChefHatSpendCount;			// keep track of total chefHatSpend
	public bool mIsUserProgressSent;
	public bool mHasTakenCropBundle;		// the day's crop bundle was taken

	public SCDailyCalendarDayInfo() {
	}

	/// <summary>
	/// A day as the calendar's saved state keeps it (ToJson).
	/// </summary>
	public SCDailyCalendarDayInfo( Dictionary<string, object> inJsonValue ) {
		mDayNumber = SCJsonValue.GetInt( inJsonValue, "day", 0 );
		mGoalStatus = SCJsonValue.GetInt( inJsonValue, "status", 0 );
		mDifficultyLevel = SCJsonValue.GetInt( inJsonValue, "difficulty", 0 );
		mChefHatRewardCount = SCJsonValue.GetInt( inJsonValue, "hats", 0 );
		mChefHatSpendCount = SCJsonValue.GetInt( inJsonValue, "spent", 0 );
		mIsUserProgressSent = SCJsonValue.GetBool( inJsonValue, "sent", false );
		mHasTakenCropBundle = SCJsonValue.GetBool( inJsonValue, "bundle_taken", false );
	}

	public Dictionary<string, object> ToJson() {
		return new Dictionary<string, object>() { { "day", mDayNumber }, { "status", mGoalStatus }, { "difficulty", mDifficultyLevel }, { "hats", mChefHatRewardCount },
			{ "spent", mChefHatSpendCount }, { "sent", mIsUserProgressSent }, { "bundle_taken", mHasTakenCropBundle } };
	}
}

public class SCDailyCalendarDecorOrMystryRewardInfo {
	public int mIndex;
	public int mDayNumber;
	public int mRewardType;
	public int mRewardState;
	public int mChefHatToSpend;
}

public class SCDailyCalendarUtilManager {
	
	private static readonly SCDailyCalendarUtilManager instance = new SCDailyCalendarUtilManager();

	public static SCDailyCalendarUtilManager Instance {
		get { return instance; }
	}
	
	/// <summary>
	/// Easy entries must outnumber this fraction of the map's entries, with no open pair of hard
	/// entries, before hard goals are picked; five entries at 0.4 give (int)(5 * 0.4) = 2.
	/// </summary>
	private float mEasyGoalFactor = 0.4f;
	
	public SCDailyCalendarUtilManager() {
		
	}

	~SCDailyCalendarUtilManager() {
	}
	
	public void SetEasyGoalFactor( float factor ) {
		mEasyGoalFactor = factor;
	}

	/// <summary>
	/// Today's crop bundle was taken for inChefHats: it is recorded on today's day (made with the
	/// day's goals when it was not yet) and saved, and not offered again.
	/// </summary>
	public void SetCropBundleTaken( int inChefHats ) {
		SCDailyCalendarEventManager.Instance.GetDailyCalendarGoalCount();
		SCDailyCalendarDayInfo aDay = SCDailyCalendarEventManager.Instance.GetDayInfo( SCDailyCalendarEventManager.Instance.GetDailyCalendarDayNumber() );
		// Without a record for today's day number, the hats are not counted and nothing is saved.
		if( aDay != null ) {
			aDay.mChefHatSpendCount += inChefHats;
			aDay.mHasTakenCropBundle = true;
			SCDailyCalendarEventManager.Instance.Save();
		}
	}

	public bool IsCropBundleTaken() {
		SCDailyCalendarDayInfo aDay = SCDailyCalendarEventManager.Instance.GetDayInfo( SCDailyCalendarEventManager.Instance.GetDailyCalendarDayNumber() );
		return aDay != null && aDay.mHasTakenCropBundle;
	}
	
	/// <summary>
	/// Values are unboxed to int, so each must be a boxed int; keys are never read.
	/// </summary>
	OrderedDictionary dayWiseMap;
	
	public int GetNextGoalDifficulty( OrderedDictionary map ) {
		dayWiseMap =  map;
		int difficulty = 0;
		int easyPercentage = SCDailyCalendarEventManager.Instance.GetEasyPercentage();
		difficulty = GetDifficultyForDailyGoal();
		if( easyPercentage > 0 ) {
			int total_event_days = SCDailyCalendarEventConfigManager.Instance.GetNumberOfDaysOfEvent( SCDailyCalendarEventConfigManager.Instance.GetCurrentCalendarEventId() );
			difficulty = GetDifficultyForDay( easyPercentage, total_event_days );
				
		}
		return difficulty;
	}
	
	private int GetDifficultyForDailyGoal() {
		int num_easy_goals = 0;
		int num_hard_goals = 0;
		int difficultyLevel = 1;
		// Values of zero or less are skipped, values above 3 count as hard and 1 to 3 as easy; two
		// hard values with no easy one between set the second flag, and any easy value clears both
		// flags.
		if( dayWiseMap.Count >= 2 ) {
			IDictionaryEnumerator enumerator = dayWiseMap.GetEnumerator();
			bool isConsecutiveHardGoalSet = false;
			bool isSecondConsecutiveHardGoalSet = false;
			while( enumerator.MoveNext() ) {
				int pastCalendarDifficulty = (int)enumerator.Value;
				if( pastCalendarDifficulty > 0 ) {
					if( pastCalendarDifficulty > 3 ) {
						num_hard_goals ++;
						if( !isConsecutiveHardGoalSet ) {
							isConsecutiveHardGoalSet = true;
						}
						else if( !isSecondConsecutiveHardGoalSet ) {
							isSecondConsecutiveHardGoalSet = true;
						}
					}
					else {
						num_easy_goals ++;
						if( isSecondConsecutiveHardGoalSet || isConsecutiveHardGoalSet ) {
							isConsecutiveHardGoalSet = false;
							isSecondConsecutiveHardGoalSet = false;
						}
					}
				}
			}
			// Entries 1, 4, 4 give one easy against (int)(3 * 0.4) = 1 and end on a hard pair, so
			// the 1-or-2 branch runs.
			if( num_easy_goals > ( int )( dayWiseMap.Count * mEasyGoalFactor ) && !isSecondConsecutiveHardGoalSet ) {
				difficultyLevel = UnityEngine.Random.Range( 4,5 );
			}
			else {
				difficultyLevel = UnityEngine.Random.Range( 1,3 );
			}
		}
		else {
			// With fewer than two entries, any difficulty from 1 to 4 can come back.
			difficultyLevel = UnityEngine.Random.Range( 1, 5 );
		}
		return difficultyLevel;
	}
	
	private int GetDifficultyForDay( int inEasyPerc, int inTotalEventDays ) {
		
		int num_easy_goals =0, num_hard_goals = 0;
		// Easy-day quota: 30 percent of 10 days floors to 3, leaving a hard quota of 7.
		int easyDaysCount =  (int) Math.Floor(  inEasyPerc / 100.0f * inTotalEventDays );
		int difficulty = 1;
		int calculatedDifficulty = 1;
		// With fewer than two entries no draw happens and the result stays 1.
		if( dayWiseMap.Count >= 2 ) {
			IDictionaryEnumerator enumerator = dayWiseMap.GetEnumerator();
			while( enumerator.MoveNext() ) {
				int pastCalendarDifficulty = (int)enumerator.Value;
				if( pastCalendarDifficulty > 0) {
					// Here 3 counts as hard, unlike in the streak-based picker.
					if( pastCalendarDifficulty < 3 ) {
						num_easy_goals ++;
					}
					else {
						num_hard_goals ++;
					}
				}
			}
			
			// A 1 or 2 is kept while easy goals stay under the easy quota, and otherwise it is
			// redrawn as 3 or 4; a 3 or 4 is kept while hard goals stay under the hard quota.
			difficulty = UnityEngine.Random.Range( 1,5 );
			if( difficulty < 3 ) {
				if( num_easy_goals < easyDaysCount ) {
					calculatedDifficulty = difficulty;
				}
				else {
					calculatedDifficulty = UnityEngine.Random.Range( 3,5 );
				}
			}
			else if( num_hard_goals < ( inTotalEventDays - easyDaysCount ) ) {
				calculatedDifficulty = difficulty;
			}else {
				calculatedDifficulty = UnityEngine.Random.Range( 1,2 );
			}
		}
		return calculatedDifficulty;
	}

}
}
