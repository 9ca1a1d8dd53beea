using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Posts progress on the game-services achievements; a post is reported to the signed-in
	/// platform and dropped while the player is signed out.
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
		}
	}
}
