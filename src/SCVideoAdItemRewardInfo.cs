namespace StarChef
{
	/// <summary>
	/// What the player has been given today for watching video ads: coins, goodies, chef hats,
	/// recipe time and ingredients. The day's reset zeroes it.
	/// </summary>
	public partial class SCVideoAdItemRewardInfo
	{
		private int mCoins;

		private int mGoodies;

		private int mChefhats;

		private int mRecipeTime;

		private int mIngredientsCount;

		public void ResetVideoAdRewardInfo()
		{
			mCoins = 0;
			mGoodies = 0;
			mChefhats = 0;
			mRecipeTime = 0;
			mIngredientsCount = 0;
		}
	}
}
