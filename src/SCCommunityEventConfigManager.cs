using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The community events of the community-event config ("events" list).
	/// </summary>
	public partial class SCCommunityEventConfigManager
	{
		protected List<SCCommunityEventConfig> mCommunityEventConfigs = new List<SCCommunityEventConfig>();

		private static readonly SCCommunityEventConfigManager instance = new SCCommunityEventConfigManager();

		public static SCCommunityEventConfigManager Instance
		{
			get { return instance; }
		}

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mCommunityEventConfigs = SCJsonValue.GetRows(inJsonValue, "events", aRow => new SCCommunityEventConfig(aRow));
		}

		/// <summary>
		/// The community event inId, or null.
		/// </summary>
		public SCCommunityEventConfig GetCommunityEventConfigWithId(int inId)
		{
			return mCommunityEventConfigs.Find(aConfig => aConfig.mId == inId);
		}

		/// <summary>
		/// The first community event whose id is not among inIds, or null.
		/// </summary>
		public SCCommunityEventConfig GetCommunityEventConfigNotIn(List<int> inIds)
		{
			return mCommunityEventConfigs.Find(aConfig => !inIds.Contains(aConfig.mId));
		}
	}
}
