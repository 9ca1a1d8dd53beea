using System.Collections.Generic;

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

		/// <summary>
		/// The slot as its station's saved state keeps it.
		/// </summary>
		public Dictionary<string, object> ToJson()
		{
			return new Dictionary<string, object> { { "unlocked", mIsUnlocked }, { "capacity", mCurrentCapacity }, { "recipe", mSelectedRecipeID }, { "count", mSelectedCountToCook },
				{ "state", (int)mCookState }, { "start", mCookStartTime }, { "time", mTotalCookTime } };
		}

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mIsUnlocked = SCJsonValue.GetBool(inJsonValue, "unlocked", mIsUnlocked);
			mCurrentCapacity = SCJsonValue.GetUInt(inJsonValue, "capacity", mCurrentCapacity);
			mSelectedRecipeID = SCJsonValue.GetUInt(inJsonValue, "recipe", mSelectedRecipeID);
			mSelectedCountToCook = SCJsonValue.GetUInt(inJsonValue, "count", mSelectedCountToCook);
			mCookState = (SCCookStates)SCJsonValue.GetInt(inJsonValue, "state", (int)mCookState);
			mCookStartTime = SCJsonValue.GetDouble(inJsonValue, "start", mCookStartTime);
			mTotalCookTime = SCJsonValue.GetInt(inJsonValue, "time", mTotalCookTime);
		}
	}
}
