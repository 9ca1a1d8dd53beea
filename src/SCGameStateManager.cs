using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The state of the game's connections: Facebook counts as enabled while its session is open.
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

		/// <summary>
		/// Unlocked at the player's level and not looked at yet.
		/// </summary>
		public bool IsNewUnlockedItem(uint inEntityID)
		{
			SCGameEntity aEntity = SCGameEntityManager.Instance.GetGameEntity(inEntityID);
			return aEntity != null && GetGameEntityUnlockLevel(aEntity) <= SCUserDetailsManager.Instance.GetCurrentLevelNumber() && !mVisitedUnlockedEntities.Contains(inEntityID);
		}

		public void MarkAsVisitedForUnlockedEnity(uint inEntityID)
		{
			mVisitedUnlockedEntities.Add(inEntityID);
		}

		/// <summary>
		/// How many items of the type and sub type are new unlocked items.
		/// </summary>
		public int GetCountOfUnlockedEntities(SCGameEntityTypes inEntityType, uint inEntitySubType)
		{
			return SCGameEntityManager.Instance.GetGameEntityList(inEntityType, (int)inEntitySubType).FindAll(aEntity => IsNewUnlockedItem(aEntity.GetEntityID())).Count;
		}

		/// <summary>
		/// The level the item unlocks at.
		/// </summary>
		public uint GetGameEntityUnlockLevel(SCGameEntity inEntity)
		{
			return (uint)Math.Max(inEntity.GetUnlockLevel(), 0);
		}

		public bool IsFacebookEnabled()
		{
			return CFacebookHandler.SharedManager().IsSessionOpen();
		}
	}
}
