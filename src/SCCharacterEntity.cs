namespace StarChef
{
	/// <summary>
	/// A member of staff (an actor): a cook's first associated item is the station it works at,
	/// with the recipes to cook there before it can be hired.
	/// </summary>
	public partial class SCCharacterEntity : SCGameEntity
	{
		public SCCharacterEntity(uint inEntityID, SCGameEntityTypes inEntityType) : base(inEntityID, inEntityType)
		{
		}
	}
}
