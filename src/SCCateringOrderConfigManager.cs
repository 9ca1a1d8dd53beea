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

		/// <summary>
		/// The event of that name; null when the config has none.
		/// </summary>
		public SCCateringEventInfo GetEventInfoForEventName(string inEventName)
		{
			return mCateringEvents.Find(aInfo => aInfo.mName == inEventName);
		}

		/// <summary>
		/// The event after inEventName in the config, round to the first; empty when there are none.
		/// </summary>
		public string GetEventNameAfter(string inEventName)
		{
			if (mCateringEvents.Count == 0)
			{
				return string.Empty;
			}
			int aIndex = mCateringEvents.FindIndex(aInfo => aInfo.mName == inEventName);
			return mCateringEvents[(aIndex + 1) % mCateringEvents.Count].mName;
		}

		public string GetLeftBannerForEventName(string inEventName)
		{
			SCCateringEventInfo aEvent = GetEventInfoForEventName(inEventName);
			return (aEvent != null) ? aEvent.mLeftBanner : string.Empty;
		}

		public string GetRightBannerForEventName(string inEventName)
		{
			SCCateringEventInfo aEvent = GetEventInfoForEventName(inEventName);
			return (aEvent != null) ? aEvent.mRightBanner : string.Empty;
		}
	}
}
