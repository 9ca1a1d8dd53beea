using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// The parts of the special decorative's status dialog: its name, countdown, reward counter,
	/// reward icon and progress bar.
	/// </summary>
	public class SplDecorativeStatusSceneTags : MonoBehaviour
	{
		public Text m_DecorativeNameText;
		public Text m_TimeRemainingText;
		public Text m_CurrencyText;
		public GameObject m_CurrencyImg;
		public Image m_ProgressBarFill;
	}
}
