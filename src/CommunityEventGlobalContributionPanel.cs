/*
 * Holds inspector-assigned image and text references, including an array of amount labels, for a
 * contribution slot display; its empty Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using Neuron;

namespace StarChef
{
    public class CommunityEventGlobalContributionPanel : MonoBehaviour
    {
        public Image m_ContributionSlotElement = null;
        public Image m_SlotBoardPanel = null;
        public Text m_ContributionText = null;
        public Text[] m_AmountTexts = null;
	
        private void Start()
        {
        }
	
        private void Update()
        {
        }
    }
}
