using System.Collections.Generic;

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

		/// <summary>
		/// The tallies as the player's saved state keeps them, beside the day's view counts.
		/// </summary>
		public Dictionary<string, object> ToJson()
		{
			return new Dictionary<string, object> { { "coins", mCoins }, { "goodies", mGoodies }, { "chef_hats", mChefhats }, { "recipe_time", mRecipeTime },
				{ "ingredients", mIngredientsCount }, { "chef_hat_time", mChefhatCredTime } };
		}

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mCoins = SCJsonValue.GetInt(inJsonValue, "coins", mCoins);
			mGoodies = SCJsonValue.GetInt(inJsonValue, "goodies", mGoodies);
			mChefhats = SCJsonValue.GetInt(inJsonValue, "chef_hats", mChefhats);
			mRecipeTime = SCJsonValue.GetInt(inJsonValue, "recipe_time", mRecipeTime);
			mIngredientsCount = SCJsonValue.GetInt(inJsonValue, "ingredients", mIngredientsCount);
			mChefhatCredTime = SCJsonValue.GetDouble(inJsonValue, "chef_hat_time", mChefhatCredTime);
		}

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
