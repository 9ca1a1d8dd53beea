namespace StarChef
{
	/// <summary>
	/// One slot of a processing object: the item it turns out next and how many.
	/// </summary>
	public class SCSlotProcessInfo
	{
		public uint mSelectedNextIngreID;
		public uint mSelectedCountToProcess;
	}
}
