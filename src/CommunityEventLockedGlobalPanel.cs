/*
 * Prepares the locked variant of the global community event panel. Setup applies text
 * configuration keys to its description, reward and reward amount labels. The lock, reward base
 * and reward icon images are held only as references.
 */
using UnityEngine;
using UnityEngine.UI;
using Neuron;

namespace StarChef
{
    public class CommunityEventLockedGlobalPanel : MonoBehaviour
    {
        public Image m_RecipeLockElement = null;
        public Image m_RewardBaseElement = null;
        public Image m_RewardIcon = null;
        public Text m_DescriptionText = null;
        public Text m_RewardText = null;
        public Text m_RewardAmountText = null;
	
        private void Start()
        {
        }
	
        /// <summary>
        /// Only the amount label passes the extra true argument.
        /// </summary>
        public void Setup()
        {
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_DescriptionText, "chrt_cont_lock_sce_disc");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RewardText, "chrt_cont_lock_sce_rwrd");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RewardAmountText, "chrt_cont_lock_sce_amt", true);
        }
	
        private void Update()
        {
        }
    }
}
