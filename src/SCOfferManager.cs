using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Runs the offers made to the player once they are bought.
	/// </summary>
	public partial class SCOfferManager
	{
		private static readonly SCOfferManager instance = new SCOfferManager();

		public static SCOfferManager Instance
		{
			get { return instance; }
		}

		private Dictionary<object, Neuron.CSelector> mBoosterPackOfferDidEndTargets = new Dictionary<object, Neuron.CSelector>();

		/// <summary>
		/// inTarget's selector is called when the booster pack ends.
		/// </summary>
		public void SetBoosterPackOfferDidEndTarget(object inTarget, Neuron.CSelector inSelector)
		{
			mBoosterPackOfferDidEndTargets[inTarget] = inSelector;
		}

		public void RemoveBoosterPackOfferDidEndTarget(object inTarget)
		{
			mBoosterPackOfferDidEndTargets.Remove(inTarget);
		}

		/// <summary>
		/// The current booster pack was paid for (in cash or through the store): it starts now, or
		/// gets its extension when it was already bought; its collect dialog shows.
		/// </summary>
		public void BoosterPackPurchaseDidComplete()
		{
			SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo().Purchase(SCGameTimeManager.Instance().GetCurrentTime());
			SCUserStateManager.Instance.SaveUserStateForPlayer(false);
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowBoosterPackCollectDialog();
		}

		/// <summary>
		/// The player's booster pack; a player never offered one is offered the configured pack from
		/// now.
		/// </summary>
		public SCUserBoosterPackInfo GetBoosterPackOffer()
		{
			SCUserBoosterPackInfo aPackInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
			Dictionary<string, object> aPackJson = SCInAppOfferConfigManager.Instance.GetBoosterPackJson();
			if (aPackInfo.GetDisplayStartTime() == 0.0 && aPackJson != null)
			{
				aPackInfo.LoadFromJson(aPackJson);
				aPackInfo.SetDisplayStartTime(SCGameTimeManager.Instance().GetCurrentTime());
				SCUserStateManager.Instance.SaveUserStateForPlayer(false);
			}
			return aPackInfo;
		}
	}
}
