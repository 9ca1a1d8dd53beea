using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// The chef store tile that unlocks another slot for cash.
	/// </summary>
	public class StoreSceneBuyItem : SelectableView
	{
		public Text m_BuySceneCashValue;
		public GameObject m_RotatingItem;
	}
}
