using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The catering orders: the recipes ordered and not yet delivered, by recipe id.
	/// </summary>
	public class SCCateringOrderManager
	{
		private Dictionary<uint, int> mOrderedRecipes = new Dictionary<uint, int>();

		private static readonly SCCateringOrderManager instance = new SCCateringOrderManager();

		public static SCCateringOrderManager Instance
		{
			get { return instance; }
		}

		public Dictionary<uint, int> GetRecipeListForOrderes()
		{
			return new Dictionary<uint, int>(mOrderedRecipes);
		}

		public int GetCountOfRecipeOrderedWithEntityId(int inRecipeID)
		{
			int aCount;
			return mOrderedRecipes.TryGetValue((uint)inRecipeID, out aCount) ? aCount : 0;
		}
	}
}
