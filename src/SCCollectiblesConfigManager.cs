using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The collectibles of the collectibles config ("collectibles" list), in config order.
	/// </summary>
	public partial class SCCollectiblesConfigManager
	{
		protected List<SCCollectibleInfo> mCollectibles = new List<SCCollectibleInfo>();

		private static SCCollectiblesConfigManager sInstance = null;

		public static SCCollectiblesConfigManager Instance()
		{
			if (sInstance == null)
			{
				sInstance = new SCCollectiblesConfigManager();
			}
			return sInstance;
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mCollectibles = SCJsonValue.GetRows(inJsonValue, "collectibles", aRow => new SCCollectibleInfo(aRow));
		}
	}
}
