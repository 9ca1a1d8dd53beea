namespace StarChef
{
	/// <summary>
	/// A help request for one cooking slot of a station: its state, the servings and what it asks.
	/// </summary>
	public class SCHelpRequest
	{
		public uint mObjectID;
		public int mSlotIndex;
		public SCHelpRequestState mRequestState;
		public int mCount;
		public SCHelpRequestType mRequestType;
		public double mRequestTime;
		public int mRecipeId;
	}
}
