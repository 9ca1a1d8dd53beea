using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// The storage-full warning: header, descriptions, the storage's picture and the OK, store and
	/// close buttons.
	/// </summary>
	public class StorageFullDialogTags : MonoBehaviour
	{
		public Text m_Header;
		public Text m_HeaderText;
		public Text mDescriptionText;
		public Text m_Description2;
		public Text m_DescFriend;
		public GameObject m_StorageImage;
		public GameObject m_OkControl;
		public Text m_OkText;
		public GameObject m_StoreControl;
		public Text m_StoreText;
		public GameObject m_CloseControl;
	}
}
