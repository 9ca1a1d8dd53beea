/*
 * Holds image references and a quantity text for a recipe pick tab; Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	public class PoolPartyRecipePickTab : MonoBehaviour
	{
		public Image m_BG;
		public Image m_Icon;
		public Image m_PlusIcon;
		public Image m_BigIcon;
		public Image m_TypeIcon;
		public Text m_QuantityText;

		void Start()
		{
		}

		// Update is called once per frame
		void Update()
		{
		}

	}
}
