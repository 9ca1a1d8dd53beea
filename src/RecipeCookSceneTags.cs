using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// The recipe scene's frame: header, close, the four slots, the cooking and locked groups, the
	/// bottom menu, the cart, the help request and the item tooltip.
	/// </summary>
	public class RecipeCookSceneTags : MonoBehaviour
	{
		public Text m_HeaderText;
		public GameObject m_CloseButton;
		public GameObject[] m_Slots = new GameObject[4];
		public GameObject m_RecipeCookImage;
		public GameObject m_RecipeCookingGroup;
		public GameObject m_RecipeLockedGroup;
		public GameObject m_BottomMenu;
		public Text m_AlertText;
		public GameObject m_CartBg;
		public GameObject m_CartControl;
		public GameObject m_CartBgControl;
		public GameObject m_HelpRequest;
		public GameObject m_HelpRequestAlertBtn;
		public GameObject m_HelpRequestBtn;
		public Text m_HelpRequestCount;
		public GameObject m_HelpRequestFBIcon;
		public GameObject m_HelpRequestHelpIcon;
		public GameObject m_HelpRequestSentIcon;
		public StorageItemInfoPanel m_ItemInfoPanel;
	}
}
