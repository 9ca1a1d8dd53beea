using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// The chef store's frame: header, tip, close button, the slot list and the hand animation.
	/// </summary>
	public class ChefStoreSceneTags : MonoBehaviour
	{
		public Text m_HeaderText;
		public Text m_TipText;
		public GameObject m_SceneClose;
		public ListHandler m_SceneList;
		public GameObject m_HandAnim;
	}
}
