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

		private double mChefhatCredTime;

		public void ResetVideoAdRewardInfo()
		{
			mCoins = 0;
			mGoodies = 0;
			mChefhats = 0;
			mRecipeTime = 0;
			mIngredientsCount = 0;
		}

		public int GetCoins()
		{
			return mCoins;
		}

		public void AddCoins(int inCount)
		{
			mCoins += inCount;
		}

		public int GetGoodies()
		{
			return mGoodies;
		}

		public void AddGoodies(int inCount)
		{
			mGoodies += inCount;
		}

		public int GetChefhats()
		{
			return mChefhats;
		}

		public void AddChefhats(int inCount)
		{
			mChefhats += inCount;
		}

		public int GetRecipeTime()
		{
			return mRecipeTime;
		}

		public void AddRecipeTime(int inTime)
		{
			mRecipeTime += inTime;
		}

		public int GetIngredientsCount()
		{
			return mIngredientsCount;
		}

		public void AddIngredientsCount(int inCount)
		{
			mIngredientsCount += inCount;
		}

		/// <summary>
		/// When chef hats were last picked; the day's reset keeps it.
		/// </summary>
		public double GetChefhatCredTime()
		{
			return mChefhatCredTime;
		}

		public void SetChefhatCredTime(double inTime)
		{
			mChefhatCredTime = inTime;
		}
	}
}
