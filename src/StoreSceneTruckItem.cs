using UnityEngine;
using UnityEngine.UI;

namespace StarChef {
	/// <summary>
	/// View for one truck entry in the store. Its references are set in the inspector and grouped
	/// by normal, sale and discounted states.
	/// </summary>
	public class StoreSceneTruckItem : SelectableView 
	{
		public GameObject			m_ItemTapArea;
		
		// For normal button state
		public GameObject			m_ItemBuyBoard;
		public GameObject			m_ItemVisitAnim;
		
		// For sale
		public GameObject			m_SaleSceneRecipe;
		public GameObject			m_SaleSceneCoinIcon;
		public UnityEngine.UI.Text	m_SaleSceneCoinValue;
		public UnityEngine.UI.Text	m_SaleSceneCountValue1;
		
		// For discounted button state
		public GameObject 			m_DiscountBadgeRed;
		public GameObject 			m_DiscountBadgeYellow;
		public UnityEngine.UI.Text 	m_DiscountBadgeText;
		
		public GameObject			m_RotatingItem;	// main item, its rotation will be affected by runtime rotation update.
	}
}
