using System;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// The parts of the appliance delivery dialog: the appliance's name and image, the time left
	/// and its bar, and the instant delivery button with its price.
	/// </summary>
	[Serializable]
	public class ApplianceDeliveryStatusSceneTags
	{
		public Text m_NameText;
		public GameObject m_Image1;
		public Text m_TimeRemainingText;
		public Image m_ProgressBar;
		public Button m_InsantDeliveryButton;
		public Text m_InsantDeliverText;
	}
}
