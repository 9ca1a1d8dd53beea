using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// A chef store tile of a slot that friends unlock: what it still needs, or that it is unlocked.
	/// </summary>
	public class StoreSceneFBItem : SelectableView
	{
		public Text m_UnlockSceneText;
		public GameObject m_UnlockSceneAnim;
		public Text m_FreeSlotText;
	}
}
