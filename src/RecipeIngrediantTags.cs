using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// One ingredient cell of the recipe scene: image, name, have and need counts, ticks and the
	/// cart buttons.
	/// </summary>
	public class RecipeIngrediantTags : MonoBehaviour
	{
		public GameObject m_IngrediantBg;
		public GameObject m_IngrediantImage;
		public Text m_IngrediantNameText;
		public Text m_IngrediantHaveValueText;
		public Text m_IngrediantNeedValueText;
		public GameObject m_IngrediantTickImage;
		public GameObject m_IngrediantAvaiableTickImage;
		public GameObject m_IngrediantKartImage;
		public GameObject m_IngrediantAddButton;
	}
}
