using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The chef's challenge: the recipes its day goals ask for, by recipe id.
	/// </summary>
	public class SCDailyCalendarEventManager
	{
		private Dictionary<uint, int> mOrderedRecipes = new Dictionary<uint, int>();

		private static readonly SCDailyCalendarEventManager instance = new SCDailyCalendarEventManager();

		public static SCDailyCalendarEventManager Instance
		{
			get { return instance; }
		}

		public Dictionary<uint, int> GetChefChallengeRecipeList()
		{
			return new Dictionary<uint, int>(mOrderedRecipes);
		}
	}
}
