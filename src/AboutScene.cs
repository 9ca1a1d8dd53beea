/*
 * Sets up the about dialog's labels from text config keys and fills the version label with the app
 * version. It also handles the policy and close buttons, and each plays a tap sound before acting.
 */
using Neuron.Core;
namespace StarChef
{
	public class AboutScene : DialogScene
	{
		// exposed UI text labels
		public UnityEngine.UI.Text m_HeaderText;
		public UnityEngine.UI.Text m_PolicyText;
		public UnityEngine.UI.Text m_VersionText;
		public UnityEngine.UI.Text m_CopyrightsText;
		public UnityEngine.UI.Text m_GameSiteText;
		public UnityEngine.UI.Text m_MusicByText;
		
		// need to set default text, based on config
		public override void SetupScene()
		{
			base.SetupScene();
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent( m_HeaderText, 
			                                 "about_scene_header", false, false, false );
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent( m_PolicyText, 
			                                 "about_scene_policy", false, false, false );
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent( m_VersionText, 
			                                 "about_scene_version", false, false, false );
			string label = CLocalizationManager.Instance().GetLocalizedStringForKey( "ABOUT_SCENE_VERSION", string.Empty );
			
			string bundleVersion = SCUtilities.GetAndroidAPKAppVersion();
			m_VersionText.text = Neuron.CUtilities.CStringWithFormat( label, bundleVersion);
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent( m_CopyrightsText, 
			                                 "about_scene_copyright", false, false, false );
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent( m_GameSiteText, 
			                                 "about_scene_game_site", false, false, false );
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent( m_MusicByText, 
			                                 "about_scene_music_by", false, false, false );
			
		}
		
		public void OnClickPolicyBtn()
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			// Opens the policy page in the localized variant returned by SCUtilities rather than
			// one fixed address.
			SCUtilities.OpenURL(
				SCUtilities.GetLocalizedPolicyURL() );
		}		
		
		public void OnClickCloseBtn()
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			CloseDialog();
		}
	}
	
}
