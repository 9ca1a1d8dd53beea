using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The restaurant's customer orders: the recipes ordered and not yet served, by recipe id.
	/// </summary>
	public class SCOrderManager
	{
		private Dictionary<uint, int> mOrderedRecipes = new Dictionary<uint, int>();

		private static readonly SCOrderManager instance = new SCOrderManager();

		public static SCOrderManager Instance
		{
			get { return instance; }
		}

		public Dictionary<uint, int> GetRecipeListForAllOrderes()
		{
			return new Dictionary<uint, int>(mOrderedRecipes);
		}

		/// <summary>
		/// How many of the recipe are ordered (inIncludeAll: by every customer, not only those
		/// seated).
		/// </summary>
		public int AlreadyOrderedCount(uint inRecipeID, bool inIncludeAll)
		{
			int aCount;
			return mOrderedRecipes.TryGetValue(inRecipeID, out aCount) ? aCount : 0;
		}
	}
}
