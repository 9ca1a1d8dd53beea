using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The pool party: the recipes its guests ordered, by recipe id.
	/// </summary>
	public class SCPoolPartyManager
	{
		private Dictionary<uint, int> mOrderedRecipes = new Dictionary<uint, int>();

		private static readonly SCPoolPartyManager instance = new SCPoolPartyManager();

		public static SCPoolPartyManager Instance
		{
			get { return instance; }
		}

		public Dictionary<uint, int> GetPoolPartyRecipeList()
		{
			return new Dictionary<uint, int>(mOrderedRecipes);
		}
	}
}
