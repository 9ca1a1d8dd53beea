using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The login bonus rewards the player has collected, by item id; video ads may give one of
	/// them again.
	/// </summary>
	public class SCLoginBonusManager
	{
		private List<int> mBonusRewardList = new List<int>();

		private static readonly SCLoginBonusManager instance = new SCLoginBonusManager();

		public static SCLoginBonusManager Instance
		{
			get { return instance; }
		}

		public List<int> GetBonusRewardList()
		{
			return mBonusRewardList;
		}
	}
}
