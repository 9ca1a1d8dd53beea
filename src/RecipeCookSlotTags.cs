using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// One cooking slot button: its dish, lock, new badge, servings and time left.
	/// </summary>
	public class RecipeCookSlotTags : MonoBehaviour
	{
		public GameObject m_SlotButton;
		public GameObject m_SlotImage;
		public GameObject m_SlotLockImage;
		public GameObject m_SlotNewIcon;
		public GameObject m_SlotUnitBg;
		public Text m_SlotUnitCountText;
		public GameObject m_SlotUnitUpgradeBtn;
		public Text m_SlotCookTimeText;
	}
}
