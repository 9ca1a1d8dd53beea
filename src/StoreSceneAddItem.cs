using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// A chef store tile of an empty slot: the plate and its add (or empty) label.
	/// </summary>
	public class StoreSceneAddItem : SelectableView
	{
		public GameObject m_AddScenePlate;
		public Text m_AddSceneAddText;
		public GameObject m_RotatingItem;
	}
}
