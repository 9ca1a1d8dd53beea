namespace StarChef
{
	/// <summary>
	/// One virtual item of the virtual-items config: its id and its type.
	/// </summary>
	public partial class SCGameEntity
	{
		protected uint mEntityID;

		protected SCGameEntityTypes mEntityType;

		public SCGameEntity(uint inEntityID, SCGameEntityTypes inEntityType)
		{
			mEntityID = inEntityID;
			mEntityType = inEntityType;
		}

		public uint GetEntityID()
		{
			return mEntityID;
		}

		public SCGameEntityTypes GetEntityType()
		{
			return mEntityType;
		}
	}
}
