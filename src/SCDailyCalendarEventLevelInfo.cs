/*
 * Plain public-field record of one level's settings in a daily calendar event: goal counts,
 * min/max ranges for cook times, grow times and chef hats, mystery-box reward amounts and quantity
 * caps.
 */
namespace StarChef {
    public class SCDailyCalendarEventLevelInfo {
        public int mLevelNumber;
        public int mNumberOfRecipeGoals;
        public int mNumberOfCropGoals;
        public int mItemSelectionOffset;
        /// <summary>
        /// Nothing here checks that a minimum does not exceed its maximum, so code that reads these
        /// ranges must handle either order.
        /// </summary>
        public int mMinCookTime;
        public int mMaxCookTime;
        public int mMinGrowTimeForFruit;
        public int mMaxGrowTimeForFruit;
        public int mMinGrowTimeForVeg;
        public int mMaxGrowTimeForVeg;
        public int mMinChefHat;
        public int mMaxChefHat;
        public int mChefHatAdditionFactor;
        public int mMysteryBoxRewardCash;
        public int mMysteryBoxRewardCoins;
        public int mMysteryBoxRewardGoodies;
        public int mMysteryBoxRewardXp;
        public int mMaxRecipeQuantity;
        public int mMaxCropQuantity;
    }
}
