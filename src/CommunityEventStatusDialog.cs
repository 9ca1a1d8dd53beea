/*
 * Shows a community event status message with a single okay button. The title key depends on the
 * device type, and both title and description are replaced when an event is active but the player
 * is not eligible.
 */
using UnityEngine;
using UnityEngine.UI;
using Neuron;

namespace StarChef
{
    public class CommunityEventStatusDialog : DialogScene
    {
        public Text m_TitleText = null;
        public Text m_DescText = null;
        public Text m_OkayText = null;
	
        public override void SetupScene()
        {
            base.SetupScene();
            
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_DescText, "chty_van_status_desc");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_OkayText, "chty_van_status_okay");
            
            // Non-iPad devices get the title key with the _ip suffix, and iPads get the plain key.
            if (!SCUtilities.IsDeviceIPad())
                SCTextConfigManager.Instance().ApplyTextToTextComponent(m_TitleText, "chty_van_status_title_ip");
            else
                SCTextConfigManager.Instance().ApplyTextToTextComponent(m_TitleText, "chty_van_status_title");

            // Customize Msg for Community Event
            if (SCCommunityEventManager.Instance().HasAnyActiveCommunityEventButNotEligible())
            {
                // In the not-eligible case this overrides both the device-specific title and the
                // config description. The okay label keeps its config text.
                m_TitleText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("COMM_EVNT_BOARD_NT_ELIG_HEAD", string.Empty);
                m_DescText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("COMM_EVNT_BOARD_NT_ELIG_DESC", string.Empty);
            }
        }
	
        public void OnOkayButtonClick( GameObject inButton )
        {
            SCAudioManager.SC_PLAY_SFX("tap");
            CloseDialog();
        }
    }
}
