/*
 * Applies configured text to the contribution label and the same shared amount key to each label
 * in m_AmountTexts; Start and Update do no work.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    public class CommunityEventContributionCountPanel : MonoBehaviour
    {
        public Text                                         m_ContributionText;
        public Text[]                                       m_AmountTexts;

        private void Start()
        {
        }

        public void Setup()
        {
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_ContributionText, "chty_cont_slot_comm_goal_text");
            // An empty array leaves only the contribution label set.
            for(int i = 0; i < m_AmountTexts.Length; i++)
            {
                SCTextConfigManager.Instance().ApplyTextToTextComponent(m_AmountTexts[i], "chty_cont_slot_amt", true, false, false);
            }
        }

        private void Update()
        {
        }
    }
}
