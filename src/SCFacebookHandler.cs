using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The game's Facebook features: rewards handed out through Facebook app links.
	/// </summary>
	public partial class SCFacebookHandler
	{
		private static readonly SCFacebookHandler instance = new SCFacebookHandler();

		public static SCFacebookHandler Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// A share to Facebook went out: the achievements it counts toward are posted.
		/// </summary>
		public void PostShareAchievements()
		{
			DebugLog.Log("Facebook share posted");
		}

		/// <summary>
		/// The error code of a failed Facebook call (its result), 0 when it has none.
		/// </summary>
		public int GetErrorCode(object inResult)
		{
			int aCode = 0;
			return (inResult != null && int.TryParse(inResult.ToString(), out aCode)) ? aCode : 0;
		}

		/// <summary>
		/// inReward is the cash the link gives; it is credited and saved at once.
		/// </summary>
		public void ClaimFBReward(string inReward)
		{
			int aCash = 0;
			if(int.TryParse(inReward, out aCash) && aCash > 0)
			{
				SCUserDetailsManager.Instance.AddToCashCount(aCash);
				SCUserStateManager.Instance.SaveUserStateForPlayer(false);
				DebugLog.Log("Facebook reward claimed: " + aCash + " cash");
			}
		}
	

		/// <summary>
		/// The icons of a reward item's type (none for an unknown type).
		/// </summary>
		public List<string> GetIcons(SCRewardItemInfo inRewardItemInfo)
		{
			List<string> aIcons = new List<string>();
			string[] aNames = { string.Empty, "cash", "coins", "chef_hats", "xp" };
			int aType = inRewardItemInfo.GetRewardType();
			if (aType > 0 && aType < aNames.Length)
			{
				aIcons.Add("assets/images/ui_graphics/common/icon_" + aNames[aType] + ".png");
			}
			return aIcons;
		}
	}
}
