/*
 * Data holders for a daily challenge event: its timing, rewards and flags, plus the item goals it
 * needs with their required and added counts.
 */
using System.Collections.Generic;

namespace StarChef
{
public class SCDailyChallengeGoalItem {
	public int mGoalType;
	public int mGoalItemId;
	public int mGoalItemReqCount;
	public int mGoalItemAddCount;	
}

public class SCDailyChallengeGoalDetail {
	public int mEventId;
	public double mEventStartTime;
	public int mEventDuration;
	public int mEventCoinRewardPercent;
	public int mEventXpFactor;
	public int mDecorRewardId;
	public bool mEventGoalCompleted;
	public bool mCanUpdateEvent;
	public List<SCDailyChallengeGoalItem> mEventGoalItemList;

	/// <summary>
	/// The goal list starts empty, so callers can add items without a null check.
	/// </summary>
	public SCDailyChallengeGoalDetail() {
		mEventGoalItemList = new List<SCDailyChallengeGoalItem>();
	}
}

}
