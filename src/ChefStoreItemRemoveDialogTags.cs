using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// The parts of the chef store's remove dialog: its texts, the item image and the two buttons.
	/// </summary>
	public class ChefStoreItemRemoveDialogTags : MonoBehaviour
	{
		public Text m_Header;
		public Text m_Primary;
		public Text m_Secondary;
		public Text m_ItemCount;
		public Text m_CashVal;
		public GameObject m_ItemImage;
		public GameObject m_CloseBtn;
		public GameObject m_RemoveBtn;
	}
}
