using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// A chef store tile of an item kept for sale: its picture, count, price and discount badges.
	/// </summary>
	public class StoreSceneSaleItem : SelectableView
	{
		public GameObject m_SaleSceneRecipe;
		public Text m_SaleSceneCountValue1;
		public Text m_SaleSceneCoinValue;
		public Image m_PriceBoard;
		public GameObject m_DiscountBadgeRed;
		public GameObject m_DiscountBadgePurple;
		public Text m_DiscountBadgeText;
		public GameObject m_RotatingItem;
	}
}
