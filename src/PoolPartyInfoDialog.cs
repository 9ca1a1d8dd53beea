/*
 * Fills an informational pool party dialog from three text config keys and shows the callout icon
 * for entity 7001, whose entity type is looked up from that same id. The close handler plays a tap
 * sound, then closes the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	public class PoolPartyInfoDialog : DialogScene
	{
		public Image m_RecipeCalloutIcon;
		public Text m_HeaderText;
		public Text m_DescriptionText;
		public Text m_ButtonText;
		
		public PoolPartyInfoDialog()
		{
			
		}
		
		public override void SetupScene()
		{
			base.SetupScene();
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_HeaderText, "pp_info_dlg_hdr", false, false, false);
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_DescriptionText, "pp_info_dlg_desc", false, false, false);
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_ButtonText, "pp_info_dlg_ctrl", false, false, false);
			
			SCGameObjectManager.Instance.FillItemForElement(m_RecipeCalloutIcon, SCGameEntity.GetGameEntityType(7001), 7001, true);
		}
		
		public void OnCloseDialog(GameObject inButton)
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			
			CloseDialog();
		}
	}
}
