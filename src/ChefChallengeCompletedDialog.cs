/*
 * Shows that the daily calendar event is complete, with a mystery box animation, and hands out its
 * reward. Collect first opens an entity collection dialog with three of the four configured
 * rewards, one being dropped at random. It then marks the event completed and closes itself. The
 * animations load in Start, and again when the show transition completes, this second time with an
 * end callback for the box animation.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

namespace StarChef
{
    public class ChefChallengeCompletedDialog : DialogScene
    {
        #region private memember variables

        public Text mHeaderText;
        public Text mDescTextOne;
        public Text mDescTextTwo;
        public Text mCollectText;

        public Button mCollectButton;

        public GameObject mStarGlowAnim;
        public GameObject mMysteryBoxAnim;

        #endregion

        #region MonoBehaviour Method

        public override void Awake()
        {
            base.Awake();
        }

        void Start()
        {
            // The _ip style key is applied when the device is not an iPad.
            if (SCUtilities.IsDeviceIPad())
            {
                SCTextConfigManager.Instance().ApplyTextToTextComponent(mHeaderText, "dl_cal_evnt_comp_hdr");
            }
            else
            {
                SCTextConfigManager.Instance().ApplyTextToTextComponent(mHeaderText, "dl_cal_evnt_comp_hdr_ip");
            }
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mDescTextOne, "dl_cal_evnt_comp_dwnstrng1");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mDescTextTwo, "dl_cal_evnt_comp_dwnstrng2");
            // Replaces the styled text with the localized second description line.
            mDescTextTwo.text = CLocalizationManager.Instance().GetLocalizedStringForKey("DL_CAL_EVNT_COMP_DWNSTRNG2");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mCollectText, "dl_cal_evnt_comp_clt");

            mCollectButton.onClick.AddListener(onCollectButtonTapped);


            AnimationManager.Instance().LoadAnimationForElement(mStarGlowAnim, "ui/star_glow_anim", null, null, true, 1);

            AnimationManager.Instance().LoadAnimationForElement(mMysteryBoxAnim, "ui/daily_calendar_mystery_box_open_anim", null, null, false, 1);
        }

        #endregion

        #region utility method

        public override void SetupScene()
        {
            base.SetupScene();
        }

        public override void DialogShowComplete(object inObject)
        {
            base.DialogShowComplete(inObject);

            AnimationManager.Instance().LoadAnimationForElement(mStarGlowAnim, "ui/star_glow_anim", null, null, true, 1);

            // The box animation is given DailyCalendarMysteryBoxAnimationEnded as its end
            // callback.
            AnimationManager.Instance().LoadAnimationForElement(mMysteryBoxAnim, "ui/daily_calendar_mystery_box_open_anim", null, null, false, 1, DailyCalendarMysteryBoxAnimationEnded);

        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Order: show the reward dialog, mark the event completed, then close this dialog.
        /// </summary>
        public void onCollectButtonTapped()
        {
            ShowRewardCollection();
            UpdateEventCompletion();
            CloseDialog();
        }


        public void ShowRewardCollection()
        {
            int eventId = SCDailyCalendarEventManager.Instance.GetDailyCalendarEventId();

            int xpReward = SCDailyCalendarEventConfigManager.Instance.GetMysteryBoxRewardXp(eventId);
            int coinsReward = SCDailyCalendarEventConfigManager.Instance.GetMysteryBoxRewardCoins(eventId);
            int cashReward = SCDailyCalendarEventConfigManager.Instance.GetMysteryBoxRewardCash(eventId);
            int goodiesReward = SCDailyCalendarEventConfigManager.Instance.GetMysteryBoxRewardGoodies(eventId);

            List<KeyValuePair<int, int>> rewardPairList = new List<KeyValuePair<int, int>>();

            rewardPairList.Add(new KeyValuePair<int, int>((int)EntityId.COIN, coinsReward));
            rewardPairList.Add(new KeyValuePair<int, int>((int)EntityId.XP, xpReward));
            rewardPairList.Add(new KeyValuePair<int, int>((int)EntityId.KEY, cashReward));
            // Goodies use the raw entity id 12009; the other three rewards use EntityId members.
            rewardPairList.Add(new KeyValuePair<int, int>(12009, goodiesReward));


            // Random.Range with int bounds excludes the upper bound, so one of the indices 0 to 3
            // is removed and three rewards remain. For example, 2 drops the KEY pair that carries
            // the cash reward.
            int removeItemId = UnityEngine.Random.Range(0, 4);
            //remove item id
            rewardPairList.RemoveAt(removeItemId);

            SceneHandler.Instance().ShowEntityCollectionDialog(rewardPairList, eSceneOrDialog.DailyCalendarRewardCollection, (int)DialogTypes.ST);

            var userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
            // The collection dialog is fetched after it is shown, so its finish callback can hand
            // control back to the user interface scene. If it is not found, no callback is set.
            EntityCollectionDialog collectionDialog = SceneHandler.Instance().GetDialogScene<EntityCollectionDialog>(eSceneOrDialog.DailyCalendarRewardCollection);
            if (collectionDialog != null)
            {
                collectionDialog.SetCollectionDidFinishSelector(userInterfaceScene.DailyCalendarEventRewardCollectionEnded);
            }
        }


        public void UpdateEventCompletion()
        {
            SCDailyCalendarEventManager.Instance.CalendarEventCompleted();
        }

        /// <summary>
        /// End callback for the mystery box animation; its body is empty.
        /// </summary>
        public void DailyCalendarMysteryBoxAnimationEnded(UnityEngine.Object inObject)
        {

        }
        #endregion

    }
}
