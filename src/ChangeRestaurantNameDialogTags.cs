using UnityEngine;
using UnityEngine.UI;
using P31.Localization;

namespace StarChef
{
	/// <summary>
	/// The parts of the rename dialog: the box that moves up over the keyboard, the name and its
	/// drawn copy, the input button and the OK and close buttons.
	/// </summary>
	public class ChangeRestaurantNameDialogTags : MonoBehaviour
	{
		public GameObject m_DialogHolderGO;
		public Text m_HeaderText;
		public Text m_RestNameText;
		public AltText m_RestNameTextAlt;
		public Button m_InputTextBtn;
		public GameObject m_OkBtn;
		public Text m_OkText;
		public GameObject m_CloseBtn;

		/// <summary>
		/// The drawn copy draws the name, as the scene links them.
		/// </summary>
		private void Awake()
		{
			m_RestNameTextAlt.mSourceText = m_RestNameText;
		}
	}
}
