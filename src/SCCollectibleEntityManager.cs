namespace StarChef
{
	/// <summary>
	/// The collectibles' categories ("sub_type" of a collectible item).
	/// </summary>
	public class SCCollectibleEntityManager
	{
		public enum CollectibleCategories
		{
			eCC_VideoAd = 1,
			eCC_VideoAdCoins,
			eCC_VideoAdGoodies
		}
	}
}
