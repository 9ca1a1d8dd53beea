using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The catering events of the catering config ("events" list). An event not in the config has
	/// no banners (empty names).
	/// </summary>
	public partial class SCCateringOrderConfigManager
	{
		protected List<SCCateringEventInfo> mCateringEvents = new List<SCCateringEventInfo>();

		private static readonly SCCateringOrderConfigManager instance = new SCCateringOrderConfigManager();

		public static SCCateringOrderConfigManager Instance
		{
			get { return instance; }
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mCateringEvents = SCJsonValue.GetRows(inJsonValue, "events", aRow => new SCCateringEventInfo(aRow));
		}

		public string GetLeftBannerForEventName(string inEventName)
		{
			SCCateringEventInfo aEvent = mCateringEvents.Find(aInfo => aInfo.mName == inEventName);
			return (aEvent != null) ? aEvent.mLeftBanner : string.Empty;
		}

		public string GetRightBannerForEventName(string inEventName)
		{
			SCCateringEventInfo aEvent = mCateringEvents.Find(aInfo => aInfo.mName == inEventName);
			return (aEvent != null) ? aEvent.mRightBanner : string.Empty;
		}
	}
}
