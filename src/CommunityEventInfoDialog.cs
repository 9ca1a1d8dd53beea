/*
 * Info dialog for a community event. Setup picks a header text key by device type and fills the
 * description and okay labels. Close plays a tap and dismisses. The setters change header or
 * description text either directly or by localization key.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef {
	public class CommunityEventInfoDialog : DialogScene {
		public Image				m_IntroIcon;
		public Text					m_HeaderText;
		public Text					m_DescriptionText;
		public Text					m_OkayText;
		
		public override void
		SetupScene( ) {
			base.SetupScene();
			// Devices that are not an iPad get the key ending in _ip, while an iPad gets the plain
			// header key.
			if ( !SCUtilities.IsDeviceIPad( ) ) {
				SCTextConfigManager.Instance().ApplyTextToTextComponent( m_HeaderText, "chty_info_sce_hdr_ip", false, false, false );
			} else {
				SCTextConfigManager.Instance().ApplyTextToTextComponent( m_HeaderText, "chty_info_sce_hdr", false, false, false );
			}
			SCTextConfigManager.Instance().ApplyTextToTextComponent( m_DescriptionText, "chty_info_sce_desc", false, false, false );
			SCTextConfigManager.Instance().ApplyTextToTextComponent( m_OkayText, "chty_info_sce_okay", false, false, false );
			
		}
		
		public void
		OnCloseButtonClick ( GameObject inButton ) {
			SCAudioManager.SC_PLAY_SFX( "tap" );
			CloseDialog ( );
		}

		public void
		SetHeaderText ( string inWStr ) {
			m_HeaderText.text = inWStr;
		}

		public void
		SetDescriptionText ( string inWStr ) {
			m_DescriptionText.text = inWStr;
		}

		public void
		SetHeaderTextKey ( string inKey ) {
			// Uses an empty string as the lookup's second argument.
			m_HeaderText.text = CLocalizationManager.Instance ( ).GetLocalizedStringForKey ( inKey, string.Empty );
		}

		public void
		SetDescriptionTextKey ( string inKey ) {
			m_DescriptionText.text = CLocalizationManager.Instance ( ).GetLocalizedStringForKey ( inKey, string.Empty );
		}
	}
}
