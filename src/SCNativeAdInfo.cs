using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A native ad placement of the misc config: its id and the ad network's placement id.
	/// </summary>
	public partial class SCNativeAdInfo
	{
		protected int mId;

		protected string mPlacementId;

		public SCNativeAdInfo(Dictionary<string, object> inJsonValue)
		{
			mId = SCJsonValue.GetInt(inJsonValue, "id", 0);
			mPlacementId = SCJsonValue.GetString(inJsonValue, "placement_id", string.Empty);
		}

		public int GetId()
		{
			return mId;
		}

		public string GetPlacementId()
		{
			return mPlacementId;
		}
	}
}
