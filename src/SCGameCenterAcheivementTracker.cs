using GooglePlayGames;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Posts progress on the game-services achievements; a post adds to the player's saved progress
	/// and is reported to the signed-in platform (not while the player is signed out).
	/// </summary>
	public class SCGameCenterAcheivementTracker
	{
		private static readonly SCGameCenterAcheivementTracker instance = new SCGameCenterAcheivementTracker();

		public static SCGameCenterAcheivementTracker Instance
		{
			get { return instance; }
		}

		public void PostAchievementWithIdentifier(string inIdentifier, int inValue)
		{
			DebugLog.Log(string.Format("Achievement {0} progress {1}", inIdentifier, inValue));
			SCUserAchievementInfo aInfo = SCUserDetailsManager.Instance.GetUserAchievementInfoWithId(inIdentifier);
			if (aInfo != null)
			{
				aInfo.AddValue(inValue);
				SCUserStateManager.Instance.SaveUserStateForPlayer(false);
			}
			if (SCGameCenterConfig.Instance.IsGameCenterEnabledInOurServer() && SCGameCenterManager.Instance.Authenticated)
			{
				((PlayGamesPlatform)Social.Active).IncrementAchievement(inIdentifier, inValue, null);
			}
		}
	}
}
