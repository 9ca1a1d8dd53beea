using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The pool party: the recipes its guests ordered, by recipe id, and the party's course from
	/// its state to its rating and rewards.
	/// </summary>
	public class SCPoolPartyManager
	{
		public const uint kPoolEntityID = 10171;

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

		/// <summary>
		/// Moves the player's party to inState (an SCPartyState) from now, and saves.
		/// </summary>
		public void SetPartyState(int inState)
		{
			SCUserDetailsManager.Instance.GetPoolPartyInfo().SetState(inState);
			DebugLog.Log(string.Format("Pool party state {0}", (SCPartyState)inState));
			SCUserStateManager.Instance.SaveUserStateForPlayer(false);
		}

		/// <summary>
		/// The ended party earns the best rating its served special recipes reach, with that
		/// rating's happiness, XP and chef hats.
		/// </summary>
		public void CalculateRewards()
		{
			SCUserPoolPartyInfo aUserInfo = SCUserDetailsManager.Instance.GetPoolPartyInfo();
			SCPoolPartyInfo aPartyInfo = SCPoolPartyConfigManager.Instance.GetPoolPartyInfoWithId(aUserInfo.GetId());
			if (aPartyInfo == null)
			{
				return;
			}
			SCPoolPartyRatingInfo aRating = aPartyInfo.GetRatingInfoForServedCount(aUserInfo.GetServedSpecialRecipesCount());
			if (aRating != null)
			{
				aUserInfo.SetRewards(aRating, aPartyInfo.GetChefHatsId());
			}
		}

		/// <summary>
		/// Once the rewards are collected the pool is left dirty, to be cleaned up.
		/// </summary>
		public void RewardCollectionDidEnd(object inObject)
		{
			SCUserDetailsManager.Instance.GetPoolPartyInfo().SetServedSpecialRecipesCount(0);
			mOrderedRecipes.Clear();
			SetPartyState((int)SCPartyState.eSCpStateDirty);
		}
	}
}
