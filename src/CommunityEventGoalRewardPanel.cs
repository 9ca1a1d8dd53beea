/*
 * Holds one goal reward slot's icons and count label, and on Setup applies configured text to the
 * count label.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    public class CommunityEventGoalRewardPanel : MonoBehaviour
    {
        public SCCommunityEventGoalConfig                   m_GoalConfig;

        public Image                                        m_SinkItemIcon;

        public Image                                        m_IconBaseElement;
        public Image                                        m_Icon;
        public Image                                        m_GlobeIcon;
        public Image                                        m_TickMarkElement;

        public Text                                         m_SinkItemCountText;

        private void Start()
        {
        }

        public void Setup()
        {
            // Setup clears any goal config assigned in the Inspector or earlier, so the config
            // must be set again after each Setup call.
            m_GoalConfig = null;

            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_SinkItemCountText, "chty_achmnt_coin");
        }

        private void Update()
        {
        }
    }
}
