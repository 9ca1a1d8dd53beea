/*
 * Fills the community event intro dialog from the current event's configuration. SetupScene walks
 * from the active event info to its config, and then to the sink item's game entity, to get
 * localized names. It starts loading the intro and sink item icons, applies text configuration
 * keys to every label, and then overwrites several of those labels with formatted localized
 * strings. The button handler tells the tutorial handler about the click before closing the
 * dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Neuron;

namespace StarChef
{
    public class CommunityEventIntroDialog : DialogScene
    {
        public Image m_IntroIcon = null;
        public Image m_SinkItemIcon = null;
        public Text m_HeaderText = null;
        public Text m_Desc1Text = null;
        public Text m_Desc2Text = null;
        public Text m_Desc3Text = null;
        public Text m_ButtonText = null;
        public Text m_CommunityGoalText = null;
        public Text m_SinkItemCountText = null;
	
        public override void SetupScene()
        {
            base.SetupScene();
            
            // This chain has no null checks: the event info, its config and the sink item entity
            // must all exist. The config id is cast to uint to look up the entity.
            SCCommunityEventInfo communityEventInfo = SCCommunityEventManager.Instance().GetCommunityEventInfo();
            SCCommunityEventConfig communityEventConfig = SCCommunityEventConfigManager.Instance.GetCommunityEventConfigWithId(communityEventInfo.GetId());
            SCGameEntity itemEntity = SCGameEntityManager.Instance.GetGameEntity((uint)communityEventConfig.GetSinkItemId());
            string itemName = CLocalizationManager.Instance().GetLocalizedStringForKey(itemEntity.GetEntityName(), string.Empty);
            string abrName = CLocalizationManager.Instance().GetLocalizedStringForKey(communityEventConfig.GetTextKey("CMNTY_EVNT_ABR_NAME"), string.Empty);
            
            // Each texture that loads has its name recorded once in the inherited
            // mLoadedTextureNames. A null texture or a null list is skipped, and the Contains
            // check keeps duplicates out. Both icon loads use the same texture folder prefix.
            communityEventInfo.LoadIntroIcon(m_IntroIcon, (Texture2D texObj) => {
                    if (mLoadedTextureNames != null && texObj != null && !mLoadedTextureNames.Contains(texObj.name))
                        mLoadedTextureNames.Add(texObj.name);
                }, "gen_texture/CommunityEventIntroDialog/");
            
            communityEventInfo.LoadSinkItemIcon(m_SinkItemIcon, (Texture2D texObj) => {
                    if (mLoadedTextureNames != null && texObj != null && !mLoadedTextureNames.Contains(texObj.name))
                        mLoadedTextureNames.Add(texObj.name);
                }, "gen_texture/CommunityEventIntroDialog/");
            
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_HeaderText, "chty_intr_sce_hdr");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_Desc1Text, "chty_intr_sce_desc1");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_Desc2Text, "chty_intr_sce_desc2");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_Desc3Text, "chty_intr_sce_desc3");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_CommunityGoalText, "chty_intr_sce_comm_goal");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_SinkItemCountText, "chty_intr_sce_comm_num", true);
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_ButtonText, "chty_intr_sce_btn");

            // This assignment replaces whatever text the config key applied to the count label, so
            // the label shows the separator-formatted goal count, for example 12500 with its
            // thousands grouping.
            m_SinkItemCountText.text = SCUtilities.GetThousandsSeparatedStringFromInt(communityEventConfig.GetSinkItemCount());
            // Alignment runs after the count text is set, so it centers the icon and the final
            // string together.
            UIUtilities.AlignHorizontalCenter(m_SinkItemIcon.gameObject, m_SinkItemCountText);
            
            // The header and the three description labels are overwritten after their config keys
            // were applied, so their final content comes from these localized strings.
            m_HeaderText.text = abrName;
            string descText = CLocalizationManager.Instance().GetLocalizedStringForKey("CHTY_INTRO_DESC_1", string.Empty);
            // The first description is filled with the event's full localized name. The second is
            // filled with the item name and the abbreviated name, and the third with the item name
            // only.
            descText = CUtilities.CStringWithFormat(descText, CLocalizationManager.Instance().GetLocalizedStringForKey(communityEventConfig.GetTextKey("CMNTY_EVNT_NAME"), string.Empty));
            m_Desc1Text.text = descText;
            descText = CLocalizationManager.Instance().GetLocalizedStringForKey("CHTY_INTRO_DESC_2", string.Empty);
            descText = CUtilities.CStringWithFormat(descText, itemName, abrName);
            m_Desc2Text.text = descText;
            descText = CLocalizationManager.Instance().GetLocalizedStringForKey("CHTY_INTRO_DESC_3", string.Empty);
            m_Desc3Text.text = CUtilities.CStringWithFormat(descText, itemName);
        }
	
        /// <summary>
        /// The tutorial callback runs before CloseDialog, so the tutorial handler is notified while
        /// the dialog is still open.
        /// </summary>
        public void OnIntroButtonClick( GameObject inButton )
        {
            SCAudioManager.SC_PLAY_SFX("tap");
            SCTutorialManager.Instance().GetTutorialHandler().CommunityTruckIntroDialogCallback();
            CloseDialog();
        }
	
        /// <summary>
        /// The body is empty, so calling this has no effect.
        /// </summary>
        public void ShowStarGlowAnimation()
        {
        }
    }
}
