using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// A row of the recipe shortcut menu: the dish, its selection marks and the need-more mark.
	/// </summary>
	public class AddCartView : SelectableView
	{
		public Image m_ItemImage;
		public GameObject m_TickMark;
		public GameObject m_ItemOnSelectionBG;
		public GameObject m_ItemOnSelectionGlow;
		public GameObject m_NeedMoreMark;
	}
}
