/*
 * Prepares the labels of the global community event panel. Setup first sets up the nested
 * contribution count panel, then hides the flying text, then fills each label from a text
 * configuration key through SCTextConfigManager. The progress image, icons, animation object and
 * claim button are only held as inspector references and are not changed here. Start and Update
 * are empty.
 */
using UnityEngine;
using UnityEngine.UI;
using Neuron;

namespace StarChef
{
    public class CommunityEventGlobalPanel : MonoBehaviour
    {
        public CommunityEventContributionCountPanel m_ContributionCountPanel = null;
        public Image m_ProgressElement = null;
        public Image m_CompletionRewardIcon = null;
        public Image m_SinkItemIcon = null;
        public GameObject m_ContributionAnimElement = null;
        public Button m_ClaimButton = null;
        public Text m_RewardText = null;
        public Text m_RemainingTimeText = null;
        public Text m_CommunityGoalText = null;
        public Text m_GoalSinkCountText = null;
        public Text m_RewardAmountText = null;
        public Text m_LockedText = null;
        public Text m_RemainingTimeHeaderText = null;
        public Text m_ClaimText = null;
        public Text m_TimeUpText = null;
        public Text m_EventCompletionText = null;
        public Text m_FlyingText = null;
	
        private void Start()
        {
        }
	
        /// <summary>
        /// The owner must call this after the inspector references are assigned, because
        /// m_ContributionCountPanel and m_FlyingText are dereferenced with no null check.
        /// </summary>
        public void Setup()
        {
            m_ContributionCountPanel.Setup();
            // This runs on every Setup call, so setting up the panel again always puts the flying
            // text back to inactive.
            m_FlyingText.gameObject.SetActive(false);

            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RewardText, "chty_cont_sce_rwd_txt");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RemainingTimeText, "chty_cont_sce_day_remains");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_CommunityGoalText, "chty_cont_sce_comm_goal_txt");
            // Only these two amount labels pass the extra true argument; every other label uses
            // the two-argument form.
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_GoalSinkCountText, "chty_cont_sce_amt", true);
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RewardAmountText, "chty_cont_sce_rwd_amt", true);
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_LockedText, "chrt_cont_sce_disable");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RemainingTimeHeaderText, "chty_cont_sce_day_remains_hdr");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_ClaimText, "chty_cont_sce_claim");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_TimeUpText, "chty_cont_sce_time_up");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_EventCompletionText, "chty_cont_sce_comm_goal_cmplt");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_FlyingText, "chty_cont_sce_fly_txt");
        }
	
        private void Update()
        {
        }
    }
}
