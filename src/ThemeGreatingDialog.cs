/*
 * Shows a dialog whose header, description and button texts are styled from text config and whose
 * single button closes it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	public class ThemeGreatingDialog : DialogScene
	{
		public Text m_HeaderText;
		
		public Text m_DescriptionText;

		public Button m_OkButton;

		public Text m_OkButtonText;

		private void Start()
		{
			if (m_OkButton != null)
			{
				// Listeners are cleared first so only this close handler remains on the button.
				m_OkButton.onClick.RemoveAllListeners();
				m_OkButton.onClick.AddListener(OnCloseButtonTapped);
			}
		}

		public override void SetupScene()
		{
			base.SetupScene();
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_HeaderText, "gift_for_you_hdr");
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_DescriptionText, "spl_rwd_desc");
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_OkButtonText, "spl_rwd_clct");
			
			// The label is assigned after styling, so the localized OK string is its final text.
			m_OkButtonText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("OK");
		}

		public void OnCloseButtonTapped()
		{
			CloseDialog();
		}
	}
}
