using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A virtual item laid on the map's tiles, in the regions of "regions" (SCTileRegions values).
	/// </summary>
	public class SCTiledGameEntity : SCGameEntity
	{
		protected List<SCTileRegions> mPlacementRegions = new List<SCTileRegions>();

		public SCTiledGameEntity(uint inEntityID, SCGameEntityTypes inEntityType) : base(inEntityID, inEntityType)
		{
		}

		public override void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			base.LoadFromJson(inJsonValue);
			mPlacementRegions = SCJsonValue.GetUIntList(inJsonValue, "regions").ConvertAll(aRegion => (SCTileRegions)aRegion);
		}

		public List<SCTileRegions> GetPlacementRegions()
		{
			return mPlacementRegions;
		}
	}
}
