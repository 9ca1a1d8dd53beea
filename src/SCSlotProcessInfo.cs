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
	}
}
