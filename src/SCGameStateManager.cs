using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The state of the game: Facebook counts as enabled while its session is open; the unlocked
	/// items the player has looked at.
	/// </summary>
	public class SCGameStateManager
	{
		private static readonly SCGameStateManager instance = new SCGameStateManager();

		public static SCGameStateManager Instance
		{
			get { return instance; }
		}

		// The unlocked items the player has looked at, which are no longer new.
		private HashSet<uint> mVisitedUnlockedEntities = new HashSet<uint>();

		public void MarkAsVisitedForUnlockedEnity(uint inEntityID)
		{
			mVisitedUnlockedEntities.Add(inEntityID);
		}

		public bool IsFacebookEnabled()
		{
			return CFacebookHandler.SharedManager().IsSessionOpen();
		}
	}
}
