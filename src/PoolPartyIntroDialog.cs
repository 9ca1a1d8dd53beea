/*
 * Shows the pool party introduction: four texts come from config keys, and the star glow animation
 * is loaded only when its object is assigned. Pressing okay plays a tap, removes the pool party
 * tutorial through the tutorial handler and closes the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	public class PoolPartyIntroDialog : DialogScene
	{
		public GameObject m_StarGlowAnim;
		public Image m_MascotImage;
		public Text m_HeaderText;
		public Text m_Desc1Text;
		public Text m_Desc2Text;
		public Text m_ButtonText;
		
		public PoolPartyIntroDialog()
		{
			
		}
		
		public override void SetupScene()
		{
			base.SetupScene();
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_HeaderText, "pp_intro_dlg_hdr", false, false, false);
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_Desc1Text, "pp_intro_dlg_desc_1", false, false, false);
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_Desc2Text, "pp_intro_dlg_desc_2", false, false, false);
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_ButtonText, "pp_intro_dlg_ctrl", false, false, false);
			
			if (m_StarGlowAnim != null)
			{
				AnimationManager.Instance().LoadAnimationForElement(m_StarGlowAnim, "ui/star_glow_anim");
			}
		}
		
		public void OnOkayButtonClick(GameObject inButton)
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			
			// The tutorial is removed before closing, so dismissing this dialog also ends that
			// tutorial step.
			SCTutorialManager.Instance().GetTutorialHandler().RemovePoolPartyTutorial();
			
			CloseDialog ();
		}
	}
}
