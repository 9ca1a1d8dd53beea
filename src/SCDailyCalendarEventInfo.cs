/*
 * Plain data record for one daily calendar event, made only of public fields with no logic or
 * validation. Its list and map fields stay null until the code that builds the record assigns
 * them.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

namespace StarChef {
    public class SCDailyCalendarEventInfo {
        public int mCalendarEventId;
        public int mCalendarEventTargetUser;
        public string mCalendarEventHeader;
        public string mCalendarEventGoalHeader;
        public string mCalendarEventImagePath;
        public int mCalendarEventChefHatType;
        public double mCalendarEventStartDate;
        public double mCalendarEventPreviewTime;
        public double mCalendarEventEndDate;
        public int mDailyCalendarEventType;
        public int mNumberOfDays;
        public int mXpDivisionFactor;
        public int mCoinPriceFactor;
        public int mDailyCalendarRewardType;
        public List<string> mDailyCalendarRewardAssetList;
        public int mDailyCalendarDecorRewardEntityId;
        public List<int> mDailyCalendarDecorTagToUnlockList;
        public List<SCDailyCalendarReduceCookTimeInfo> mSCDailyCalendarReduceCookTimeInfoList;
        public List<SCDailyCalendarRewardDayInfo> mSCDailyCalendarRewardDayInfoList;
        /// <summary>
        /// OrderedDictionary is non-generic, so its keys and values come back as object and must be
        /// cast when read. It keeps insertion order and allows lookup by key or by index.
        /// </summary>
        public OrderedDictionary mSCDailyCalendarEventLevelInfoMap;
    }
}
