namespace StarChef
{
	/// <summary>
	/// One cooking slot of a station: whether it is bought, its servings capacity, and the recipe,
	/// servings, state, start and total time of what it cooks.
	/// </summary>
	public class SCSlotCookInfo
	{
		public bool mIsUnlocked;
		public bool mIsJustUnlockedNow;
		public uint mCurrentCapacity;
		public uint mSelectedRecipeID;
		public uint mSelectedCountToCook;
		public SCCookStates mCookState;
		public double mCookStartTime;
		public int mTotalCookTime;
		public bool mCookStateNeedsUIUpdate;
	}
}
