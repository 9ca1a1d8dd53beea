using UnityEngine;
using UnityEngine.UI;

namespace StarChef {
	/// <summary>
	/// Store view for an unlock or sale entry. All references are assigned in the inspector.
	/// </summary>
	public class StoreSceneUnlockItem : SelectableView {
		public GameObject			m_ItemTapArea;
		
		// For unlock/sale
		public GameObject			m_UnlockSceneRecipe;
		public Text					m_UnlockSceneSoldText;
		public Text					m_UnlockSceneUnlockLevel;
		public GameObject			m_UnlockSceneVisitAnim;		// for button state reset
		
		public GameObject			m_RotatingItem;	// main item, its rotation will be affected by runtime rotation update.
	}
}
