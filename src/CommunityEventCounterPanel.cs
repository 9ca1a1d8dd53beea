/*
 * Applies the configured contribution amount text to the single counter label when Setup is
 * called; Start and Update do no work.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    public class CommunityEventCounterPanel : MonoBehaviour
    {
        public Text                                         m_CounterText;

        private void Start()
        {
        }

        public void Setup()
        {
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_CounterText, "chty_loc_cont_amt");
        }

        private void Update()
        {
        }
    }
}
