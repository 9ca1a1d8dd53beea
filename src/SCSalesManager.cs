namespace StarChef
{
	/// <summary>
	/// Runs the shops' sales for the player: the appliance sale starts the first time the shop
	/// asks for it and lasts for its segment's duration.
	/// </summary>
	public partial class SCSalesManager
	{
		private static readonly SCSalesManager instance = new SCSalesManager();

		public static SCSalesManager Instance
		{
			get { return instance; }
		}

		public bool HasAnyOffersForAppliances()
		{
			if (SCUserDetailsManager.Instance.GetApplianceOfferStartTime() == 0.0)
			{
				SCUserDetailsManager.Instance.SetApplianceOfferStartTime(SCGameTimeManager.Instance().GetCurrentTime());
			}
			double aEndTime = SCUserDetailsManager.Instance.GetApplianceOfferStartTime() + SCSaleInfoConfigManager.Instance.GetApplDuraForSegment(SCGameConfigManager.Instance().GetInAppSegGroupId());
			return SCGameTimeManager.Instance().GetCurrentTime() < aEndTime;
		}

		public bool HasAnyOffersForApplianceWithId(int inEntityID)
		{
			return GetOfferPercentForApplianceWithId(inEntityID) > 0;
		}

		/// <summary>
		/// The percent off the appliance while the sale runs; 0 otherwise.
		/// </summary>
		public int GetOfferPercentForApplianceWithId(int inEntityID)
		{
			return HasAnyOffersForAppliances() ? SCSaleInfoConfigManager.Instance.GetApplianceOfferPercent(inEntityID) : 0;
		}

		/// <summary>
		/// The decoratives' sale starts the first time the shop asks for it and lasts for its
		/// segment's duration.
		/// </summary>
		public bool HasAnyOffersForDecorative()
		{
			if (SCUserDetailsManager.Instance.GetDecorativeOfferStartTime() == 0.0)
			{
				SCUserDetailsManager.Instance.SetDecorativeOfferStartTime(SCGameTimeManager.Instance().GetCurrentTime());
			}
			double aEndTime = SCUserDetailsManager.Instance.GetDecorativeOfferStartTime() + SCSaleInfoConfigManager.Instance.GetDecoDuraForSegment(SCGameConfigManager.Instance().GetInAppSegGroupId());
			return SCGameTimeManager.Instance().GetCurrentTime() < aEndTime;
		}

		public bool HasAnyOffersForDecorativeWithId(int inEntityID)
		{
			return GetOfferPercentForDecorativeWithId(inEntityID) > 0;
		}

		public int GetOfferPercentForDecorativeWithId(int inEntityID)
		{
			return HasAnyOffersForDecorative() ? SCSaleInfoConfigManager.Instance.GetDecorativeOfferPercent(inEntityID) : 0;
		}
	}
}
