/*
 * Prepares the player's own contribution view for a community event. Setup turns on the loader's
 * animated fill, runs Setup on every goal reward panel and applies configured text to six labels.
 * The remaining fields, such as the contribute button, the arrow images and the counter element,
 * are not touched by this class.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    public class CommunityEventPersonalPanel : MonoBehaviour
    {
        public Button                                       m_ContributeButton;

        public CommunityEventGoalRewardPanel[]              m_GoalRewardPanels;
        public Image[]                                      m_ArrowElements;
        public Image                                        m_PlayerSinkItemIcon;
        public ProgressElement                              m_LoaderAnimElement;
        public Image                                        m_SinkItemIngredient;

        public CounterElement                               m_CounterPanel;
        public Image                                        m_SinkItemRecipe;

        public Text                                         m_DescText;
        public Text                                         m_PlayerContributionHeaderText;
        public Text                                         m_PlayerSinkCountText;
        public Text                                         m_RemainingTimeText;
        public Text                                         m_ContributeText;
        public Text                                         m_RemainingTimeHeaderText;

        private void Start()
        {
        }

        public void Setup()
        {
            m_LoaderAnimElement.SetAnimatedFill(true);

            // Each goal reward panel's Setup clears its goal config, so configs must be assigned
            // after this loop runs.
            for(int i = 0; i < m_GoalRewardPanels.Length; i++)
            {
                m_GoalRewardPanels[i].Setup();
            }

            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_DescText, "chty_loc_cont_cont_str");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_PlayerContributionHeaderText, "chty_loc_cont_ur_contribute");
            // The player's count label is the only label here that passes the three extra flags,
            // the same call form used for the numeric labels in the other panels.
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_PlayerSinkCountText, "chty_loc_cont_your_cont", true, false, false);
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RemainingTimeText, "chty_loc_cont_day_remains");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_ContributeText, "chty_loc_cont_contribute");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RemainingTimeHeaderText, "chty_loc_cont_time_rmng");
        }

        private void Update()
        {
        }
    }
}
