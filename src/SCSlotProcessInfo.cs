using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// One slot of a processing object: the item it turns out next and how many, whether it is
	/// unlocked, and the run in progress (item, start, length, what it pays, time left).
	/// </summary>
	public class SCSlotProcessInfo
	{
		public uint mSelectedNextIngreID;
		public uint mSelectedCountToProcess;
		public bool mIsUnlocked;
		public uint mSelectedIngreID;
		public double mProcessStartTime;
		public uint mTotalProcessTime;
		public uint mCurrentCapacity;
		public uint mTotalGainCount;
		public int mRemainingTime;

		/// <summary>
		/// The slot as its object's saved state keeps it.
		/// </summary>
		public Dictionary<string, object> ToJson()
		{
			return new Dictionary<string, object> { { "next", mSelectedNextIngreID }, { "next_count", mSelectedCountToProcess }, { "unlocked", mIsUnlocked }, { "item", mSelectedIngreID },
				{ "start", mProcessStartTime }, { "time", mTotalProcessTime }, { "capacity", mCurrentCapacity }, { "gain", mTotalGainCount }, { "remaining", mRemainingTime } };
		}

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mSelectedNextIngreID = SCJsonValue.GetUInt(inJsonValue, "next", mSelectedNextIngreID);
			mSelectedCountToProcess = SCJsonValue.GetUInt(inJsonValue, "next_count", mSelectedCountToProcess);
			mIsUnlocked = SCJsonValue.GetBool(inJsonValue, "unlocked", mIsUnlocked);
			mSelectedIngreID = SCJsonValue.GetUInt(inJsonValue, "item", mSelectedIngreID);
			mProcessStartTime = SCJsonValue.GetDouble(inJsonValue, "start", mProcessStartTime);
			mTotalProcessTime = SCJsonValue.GetUInt(inJsonValue, "time", mTotalProcessTime);
			mCurrentCapacity = SCJsonValue.GetUInt(inJsonValue, "capacity", mCurrentCapacity);
			mTotalGainCount = SCJsonValue.GetUInt(inJsonValue, "gain", mTotalGainCount);
			mRemainingTime = SCJsonValue.GetInt(inJsonValue, "remaining", mRemainingTime);
		}
	}
}
