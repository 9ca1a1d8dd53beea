namespace StarChef
{
	/// <summary>
	/// A virtual item that is placed on the terrain as an object (decoratives, appliances,
	/// storages, stores), such as the video-ad TV.
	/// </summary>
	public partial class SCUtilityItem : SCGameEntity
	{
		public SCUtilityItem(uint inEntityID, SCGameEntityTypes inEntityType) : base(inEntityID, inEntityType)
		{
		}
	}
}
