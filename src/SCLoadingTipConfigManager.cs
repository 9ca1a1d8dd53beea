using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The text keys of the tips shown while the game loads, from the "tips" list of the
	/// loading-tip config.
	/// </summary>
	public partial class SCLoadingTipConfigManager
	{
		protected List<string> mTipTextKeys = new List<string>();

		private static SCLoadingTipConfigManager sInstance = null;

		public static SCLoadingTipConfigManager Instance()
		{
			if (sInstance == null)
			{
				sInstance = new SCLoadingTipConfigManager();
			}
			return sInstance;
		}

		public void InitFromJson(Dictionary<string, object> inJsonValue)
		{
			mTipTextKeys.Clear();
			List<object> aTipsJson = SCJsonValue.Get(inJsonValue, "tips") as List<object>;
			if (aTipsJson != null)
			{
				foreach (object aTip in aTipsJson)
				{
					mTipTextKeys.Add(aTip.ToString());
				}
			}
		}
	}
}
