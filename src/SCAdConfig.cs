namespace StarChef
{
	/// <summary>
	/// One configured ad placement: its name for analytics, its kind, network and ad unit id.
	/// </summary>
	public partial class SCAdConfig
	{
		private string mName;
		private SCAdConfigType mAdConfigType;
		private SCAdNetworkType mAdNetworkType;
		private string mAdUnitId;

		public SCAdConfig(string inName, SCAdConfigType inAdConfigType, SCAdNetworkType inAdNetworkType, string inAdUnitId)
		{
			mName = inName;
			mAdConfigType = inAdConfigType;
			mAdNetworkType = inAdNetworkType;
			mAdUnitId = inAdUnitId;
		}

		public string GetName()
		{
			return mName;
		}

		public SCAdConfigType GetAdConfigType()
		{
			return mAdConfigType;
		}

		public SCAdNetworkType GetAdNetworkType()
		{
			return mAdNetworkType;
		}

		public string GetAdUnitId()
		{
			return mAdUnitId;
		}
	}
}
