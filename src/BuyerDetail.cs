using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// The buyer of a sold item on its tile: name and picture; a tap visits the buyer.
	/// </summary>
	public class BuyerDetail : SelectableView
	{
		public Text m_PlayerName;
		public GameObject m_PlayerPhoto;
	}
}
