using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The shops' sales, from "sale_info" of the in-app data: how long the appliance sale lasts for
	/// each in-app segment ("appliance_duration", segment 0 for any other), and the percent off each
	/// appliance on sale ("appliance_offers", by entity id).
	/// </summary>
	public partial class SCSaleInfoConfigManager
	{
		private SortedDictionary<uint, uint> mApplianceDurations = new SortedDictionary<uint, uint>();

		private SortedDictionary<uint, uint> mApplianceOffers = new SortedDictionary<uint, uint>();

		private static readonly SCSaleInfoConfigManager instance = new SCSaleInfoConfigManager();

		public static SCSaleInfoConfigManager Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Data without "sale_info" keeps the sales loaded before.
		/// </summary>
		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			Dictionary<string, object> aSaleJson = SCJsonValue.Get(inJsonValue, "sale_info") as Dictionary<string, object>;
			if (aSaleJson != null)
			{
				mApplianceDurations = SCJsonValue.GetLevelTable(aSaleJson, "appliance_duration") ?? new SortedDictionary<uint, uint>();
				mApplianceOffers = SCJsonValue.GetLevelTable(aSaleJson, "appliance_offers") ?? new SortedDictionary<uint, uint>();
				mDecorDurations = SCJsonValue.GetLevelTable(aSaleJson, "decor_duration") ?? new SortedDictionary<uint, uint>();
				mDecorOffers = SCJsonValue.GetLevelTable(aSaleJson, "decor_offers") ?? new SortedDictionary<uint, uint>();
			}
		}

		public double GetApplDuraForSegment(int inSegmentId)
		{
			return GetDurationForSegment(mApplianceDurations, inSegmentId);
		}

		/// <summary>
		/// The percent off the appliance inEntityID; 0 when it is not on sale.
		/// </summary>
		public int GetApplianceOfferPercent(int inEntityID)
		{
			uint aPercent;
			return mApplianceOffers.TryGetValue((uint)inEntityID, out aPercent) ? (int)aPercent : 0;
		}

		private SortedDictionary<uint, uint> mDecorDurations = new SortedDictionary<uint, uint>();

		private SortedDictionary<uint, uint> mDecorOffers = new SortedDictionary<uint, uint>();

		/// <summary>
		/// The decoratives' sale, as the appliances': "decor_duration" and "decor_offers".
		/// </summary>
		public double GetDecoDuraForSegment(int inSegmentId)
		{
			return GetDurationForSegment(mDecorDurations, inSegmentId);
		}

		public int GetDecorativeOfferPercent(int inEntityID)
		{
			uint aPercent;
			return mDecorOffers.TryGetValue((uint)inEntityID, out aPercent) ? (int)aPercent : 0;
		}

		/// <summary>
		/// The sale's duration for the in-app segment inSegmentId, or for segment 0 when it has none.
		/// </summary>
		private static double GetDurationForSegment(SortedDictionary<uint, uint> inDurations, int inSegmentId)
		{
			uint aDuration;
			if (inDurations.TryGetValue((uint)inSegmentId, out aDuration) || inDurations.TryGetValue(0, out aDuration))
			{
				return aDuration;
			}
			return 0.0;
		}
	}
}
