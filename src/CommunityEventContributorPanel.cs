/*
 * Holds one contributor entry's buttons, images and labels for a community event. Setup only
 * applies configured text to the restaurant name, the contribution count and the two rank labels;
 * it leaves the buttons, images and mPlayerInfo untouched.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    public class CommunityEventContributorPanel : MonoBehaviour
    {
        public Button                                       m_BG;
        public Button                                       m_SmallRankBG;
        public Button                                       m_LargeRankBG;

        public Image                                        m_SinkItemIcon;
        public Image                                        m_PlayerPic;

        /// <summary>
        /// No code in this class sets it; it keeps whatever value it is given from outside.
        /// </summary>
        public SCCommunityPlayerInfo                        mPlayerInfo;
        public Text                                         m_RestaurantNameText;
        public Text                                         m_ContributionCountText;

        public Text                                         m_LargeRankNumberText;
        public Text                                         m_SmallRankNumberText;

        private void Start()
        {
        }

        public void Setup()
        {
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_RestaurantNameText, "chty_cont_blk_rest_name");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_ContributionCountText, "chty_cont_blk_contribution");

            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_LargeRankNumberText, "chty_cont_blk_rank_num");
            // The large and small rank labels take different text keys, so each can show its own
            // wording.
            SCTextConfigManager.Instance().ApplyTextToTextComponent(m_SmallRankNumberText, "chty_cont_blk_my_rank");
        }

        private void Update()
        {
        }
    }
}
