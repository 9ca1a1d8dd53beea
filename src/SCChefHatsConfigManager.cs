using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The kinds of chef hat ("chef_hats" list of the chef-hats config) and the draws that give
	/// them as rewards ("reward_probabilities" list).
	/// </summary>
	public partial class SCChefHatsConfigManager
	{
		protected List<SCChefHatsInfo> mChefHatsInfos = new List<SCChefHatsInfo>();

		protected List<SCRewardProbabilityInfo> mRewardProbabilityInfos = new List<SCRewardProbabilityInfo>();

		private static readonly SCChefHatsConfigManager instance = new SCChefHatsConfigManager();

		public static SCChefHatsConfigManager Instance
		{
			get { return instance; }
		}

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mChefHatsInfos = SCJsonValue.GetRows(inJsonValue, "chef_hats", aRow => new SCChefHatsInfo(aRow));
			mRewardProbabilityInfos = SCJsonValue.GetRows(inJsonValue, "reward_probabilities", aRow => new SCRewardProbabilityInfo(aRow));
		}

		public List<SCChefHatsInfo> GetChefHatsInfos()
		{
			return mChefHatsInfos;
		}

		/// <summary>
		/// The hat kind inId, or null.
		/// </summary>
		public SCChefHatsInfo GetChefHatsInfoWithId(int inId)
		{
			return mChefHatsInfos.Find(aInfo => aInfo.GetId() == inId);
		}

		/// <summary>
		/// The draw inId, or null.
		/// </summary>
		public SCRewardProbabilityInfo GetChefHatsRewardProbabilityInfoWithId(int inId)
		{
			return mRewardProbabilityInfos.Find(aInfo => aInfo.mId == inId);
		}
	}
}
