using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The misc config as read, for its reward draws.
	/// </summary>
	public partial class SCProbabilityConfigManager
	{
		protected Dictionary<string, object> mMiscConfig = new Dictionary<string, object>();

		private static readonly SCProbabilityConfigManager instance = new SCProbabilityConfigManager();

		public static SCProbabilityConfigManager Instance
		{
			get { return instance; }
		}

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mMiscConfig = inJsonValue;
		}
	}
}
