using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// The recipe scene's details: the four ingredient cells, servings and their buttons, the cook
	/// time, the locked mark and the cook button.
	/// </summary>
	public class RecipeCookDetailsTags : MonoBehaviour
	{
		public GameObject[] m_Ingrediant = new GameObject[4];
		public GameObject m_ServingsBg;
		public Text m_ServingsText;
		public GameObject m_UnitCountMinusBtn;
		public GameObject m_UnitCountPlusBtn;
		public GameObject m_UnitCountUpgradeBtn;
		public GameObject m_TimeBg;
		public Text m_RecipeCookingTimeText;
		public Image m_RecipeCookingTimeIcon;
		public Text m_BoostedCookingTimeText;
		public GameObject m_BoosterAnim;
		public GameObject m_BoosterHolder;
		public GameObject m_RecipeLockedIcon;
		public Text m_RecipeLockedText;
		public GameObject m_CookButton;
		public Text m_CookText;
	}
}
