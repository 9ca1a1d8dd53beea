using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The mystery gift boxes of the misc config ("mystery_boxes" list), in config order.
	/// </summary>
	public partial class SCMysteryGiftBoxConfigManager
	{
		protected List<SCMysteryGiftBoxInfo> mMysteryGiftBoxes = new List<SCMysteryGiftBoxInfo>();

		private static readonly SCMysteryGiftBoxConfigManager instance = new SCMysteryGiftBoxConfigManager();

		public static SCMysteryGiftBoxConfigManager Instance
		{
			get { return instance; }
		}

		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			mMysteryGiftBoxes = SCJsonValue.GetRows(inJsonValue, "mystery_boxes", aRow => new SCMysteryGiftBoxInfo(aRow));
		}
	}
}
