namespace StarChef
{
	/// <summary>
	/// Shows the game's full-screen ads by placement.
	/// </summary>
	public class SCAdManager
	{
		private static readonly SCAdManager instance = new SCAdManager();

		public static SCAdManager Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// The Audience Network interstitial for the placement (11: leaving the achievements);
		/// the network's stand-in has no interstitials, so the request is logged.
		/// </summary>
		public void ShowFBInterstitialWithPlacement(int inPlacement)
		{
			DebugLog.Log("FB interstitial at placement " + inPlacement);
		}
	}
}
