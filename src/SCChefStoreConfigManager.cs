using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The chef store settings of the chef-store config: the cash that unlocks another store slot.
	/// </summary>
	public partial class SCChefStoreConfigManager
	{
		protected int mSlotUnlockCash = 0;

		protected int mInitialSlotCount = 0;

		private static readonly SCChefStoreConfigManager instance = new SCChefStoreConfigManager();

		public static SCChefStoreConfigManager Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// A missing key keeps the value it had.
		/// </summary>
		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mSlotUnlockCash = SCJsonValue.GetInt(inJsonValue, "slot_unlock_cash", mSlotUnlockCash);
			mInitialSlotCount = SCJsonValue.GetInt(inJsonValue, "initial_slots", mInitialSlotCount);
			SCChefStoreManager.Instance.AddInitialSlots();
		}

		public int GetSlotUnlockCash()
		{
			return mSlotUnlockCash;
		}

		/// <summary>
		/// The slots a new player's store starts with.
		/// </summary>
		public int GetInitialSlotCount()
		{
			return mInitialSlotCount;
		}
	}
}
