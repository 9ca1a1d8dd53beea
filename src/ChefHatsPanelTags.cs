using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// The chef hats panel's parts: the panel that scales, the two counts and the standard icon.
	/// </summary>
	public class ChefHatsPanelTags : MonoBehaviour
	{
		public GameObject m_Button;
		public Text m_StandardText;
		public Text m_PremiumText;
		public GameObject m_StandardIcon;
	}
}
