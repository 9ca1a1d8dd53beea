using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The community event: the recipe it collects and the player's target count (none while no
	/// event runs).
	/// </summary>
	public class SCCommunityEventManager
	{
		private KeyValuePair<uint, int> mCommunityEventRecipe = new KeyValuePair<uint, int>(0, 0);

		private static SCCommunityEventManager sInstance;

		public static SCCommunityEventManager Instance()
		{
			if (sInstance == null)
			{
				sInstance = new SCCommunityEventManager();
			}
			return sInstance;
		}

		public KeyValuePair<uint, int> GetCommunityEventRecipeID()
		{
			return mCommunityEventRecipe;
		}
	}
}
