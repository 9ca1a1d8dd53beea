using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A catering event of the catering config: its name and the banner images at its left and
	/// right.
	/// </summary>
	public partial class SCCateringEventInfo
	{
		public string mName;

		public string mLeftBanner;

		public string mRightBanner;

		public SCCateringEventInfo(Dictionary<string, object> inJsonValue)
		{
			mName = SCJsonValue.GetString(inJsonValue, "name", string.Empty);
			mLeftBanner = SCJsonValue.GetString(inJsonValue, "left_banner", string.Empty);
			mRightBanner = SCJsonValue.GetString(inJsonValue, "right_banner", string.Empty);
		}
	}
}
