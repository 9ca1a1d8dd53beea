/*
 * Holds a pool party recipe's info and the row's background, icon, name, need and have references;
 * it has no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	public class PoolPartyRecipePickListItem : MonoBehaviour
	{
		public SCUserPoolPartyRecipeInfo m_RecipeInfo;
		public Image m_Bg;
		public Image m_Icon;
		public Text m_NameText;
		public Text m_NeedText;
		public Text m_HaveText;

		void Start()
		{

		}

		// Update is called once per frame
		void Update()
		{

		}
	}
}
