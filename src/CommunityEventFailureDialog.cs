/*
 * Failure dialog for a community event. Setup fills three labels from text config and loads the
 * disabled van icon. OK plays a tap sound and closes. The setters replace header or description
 * text either directly or through a localization key.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef {
	/*
		When the event is NOT active anymore and the user has NOT submitted enough sink items
	*/
	public class CommunityEventFailureDialog : DialogScene {
		public Image				m_DisabledVanIcon;
		public Text					m_HeaderText;
		public Text					m_DescText;
		public Text					m_OkayText;
		
		public override void
		SetupScene( ) {
		base.SetupScene();
		SCTextConfigManager.Instance().ApplyTextToTextComponent( m_HeaderText, "chty_fail_sce_better_luck", false, false, false );
		SCTextConfigManager.Instance().ApplyTextToTextComponent( m_DescText, "chty_fail_sce_com", false, false, false );
		SCTextConfigManager.Instance().ApplyTextToTextComponent( m_OkayText, "chty_fail_sce_okay", false, false, false );
		// The load callback records each loaded texture's name once in mLoadedTextureNames, and
		// does nothing when the texture or the list is null.
		SCCommunityEventManager.Instance ( ).GetCommunityEventInfo ( ).LoadDisabledVanIcon(m_DisabledVanIcon, (Texture2D texObj) => { if (mLoadedTextureNames != null && texObj != null && !mLoadedTextureNames.Contains(texObj.name) ) { mLoadedTextureNames.Add(texObj.name); } }, "gen_texture/CommunityEventFailureDialog/");
		}
		
		public void
		OnOkButtonClick ( GameObject inButton ) {
			SCAudioManager.SC_PLAY_SFX( "tap" );
			CloseDialog ( );
		}
		
		public void
		SetHeaderText ( string inWStr ) {
			m_HeaderText.text = inWStr;
		
		}
		public void
		SetDescriptionText1 ( string inWStr ) {
			m_DescText.text = inWStr;
		}

		public void
		SetHeaderTextKey(string inKey)
		{
			// Looks the key up through the localization manager, passing an empty string as the
			// second argument.
			m_HeaderText.text = CLocalizationManager.Instance ( ).GetLocalizedStringForKey( inKey, string.Empty );
		}

		public void
		SetDescriptionText1Key(string inKey)
		{
			m_DescText.text = CLocalizationManager.Instance ( ).GetLocalizedStringForKey( inKey, string.Empty );
		}
	}
}
