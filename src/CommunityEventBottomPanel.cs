/*
 * Sets up the community event bottom panel's contributor block and three localized labels. It also
 * ties the top panel's main background size to this panel being active: enabling it maximizes the
 * background and disabling it minimizes it again.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    public class CommunityEventBottomPanel : MonoBehaviour
    {
        public CommunityEventTopPanel                   m_TopPanel;
        public GameObject                               m_LocalList;
        public GameObject                               m_GlobalList;
        public CommunityEventContributorPanel           m_ContributorsBlockPanel;
        public Text                                     m_ContributorsText1;
        public Text                                     m_ContributorsText2;
        public Text                                     m_NoFriendInfoText;

        public void Setup()
        {
            m_ContributorsBlockPanel.Setup();

            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_ContributorsText1, "chty_btm_sce_cont_1_text");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_ContributorsText2, "chty_btm_sce_cont_2_text");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_NoFriendInfoText, "chty_btm_sce_cont_3_text");
        }

        /// <summary>
        /// Unity calls this each time the object becomes active, including its first activation, so
        /// m_TopPanel must be assigned before then.
        /// </summary>
        private void OnEnable()
        {
            m_TopPanel.MaximizeMainBgSize();
            Debug.Log("CommunityEventBottomPanel: OnEnable");
        }

        private void OnDisable()
        {
            m_TopPanel.MinimizeMainBgSize();
            Debug.Log("CommunityEventBottomPanel: OnDisable");
        }
    }
}
