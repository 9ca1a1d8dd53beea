/*
 * Offers to buy extra catering event time for cash. SetupScene converts the configured extension
 * hours to seconds, prices them, and shows the length and the price. The price is kept in
 * mCashValue for the tap handlers. OnExtendTimeButtonTappped applies the optional double-tap
 * confirmation. ExtendTimeButtonTappped then spends the cash, reports the spend, asks the user
 * interface scene to extend the event and closes. A tap before SetupScene runs sees a price of 0.
 */
using UnityEngine;
using UnityEngine.UI;
using Neuron;

namespace StarChef
{
    public class CateringExtendTimeDialog : DialogScene
    {
        #region Monobehaviour methods
        public Text mHeaderText;
        public Text mCashText;
        public Text mTimeText;
        public Text mDescText;

        public Button mExtendTimeButton;
        public Button mCloseButton;
        /// <summary>
        /// Price computed in SetupScene; it is 0 from Awake until then.
        /// </summary>
        private int mCashValue = 0;

        /// <summary>
        /// Records the first tap of a double-tap confirmation; the second tap clears it.
        /// </summary>
        private bool mHasTappedOnce;

        public override void Awake()
        {
            base.Awake();
            mCashValue = 0;
            mHasTappedOnce = false;
        }
        // Use this for initialization
        void Start()
        {
            mExtendTimeButton.onClick.AddListener(OnExtendTimeButtonTappped);
            mCloseButton.onClick.AddListener(OnCloseButtonTapped);
        }

        #endregion

        #region Utility methods

        public override void SetupScene()
        {
            base.SetupScene();

            double catHrs = SCGameVariablesConfigManager.Instance().GetCatTimeExtensionVal();

            double extSeconds = SCGameTimeManager.Instance().GetHoursInSeconds(catHrs);

            // The cast to uint drops any fractional seconds before the time is priced.
            mCashValue = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)extSeconds, SCTimeLinearType.eSCPurposeGeneral);

            //Set all the data for the scene
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mHeaderText, "cat_ext_tim_head");
            // Replaces the text set by the style call with the localized header.
            mHeaderText.text = CLocalizationManager.Instance().GetLocalizedStringForKey ("CAT_EXT_TIM_HEAD");

            SCTextConfigManager.Instance().ApplyTextToTextComponent(mDescText, "cat_ext_tim_desc");
            string formatStr = CLocalizationManager.Instance().GetLocalizedStringForKey ("CAT_EXT_TIM_DESC");

            string timeStr = SCUtilities.GetShortStringForTime(extSeconds);
            // The localized description is a format string, filled here with the short form of the
            // extension length.
            mDescText.text = CUtilities.CStringWithFormat(formatStr, timeStr);

            SCTextConfigManager.Instance().ApplyTextToTextComponent(mCashText, "cat_ext_tim_cash", true);
            mCashText.text = mCashValue.ToString();

            SCTextConfigManager.Instance().ApplyTextToTextComponent(mTimeText, "cat_ext_tim_time");
            mTimeText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("CAT_EXT_TIM_OK");
        }

        #endregion

        #region Event handlers

        public void OnExtendTimeButtonTappped()
        {
            bool doubleTap = PlayerPrefsManager.Instance().GetDoubleTapRequirementForPlayer();
            // Confirmation is only asked for when the player can pay. A player short on cash goes
            // straight to ExtendTimeButtonTappped, which opens the store.
            if (doubleTap && (SCUserDetailsManager.Instance.GetCashCount() >= mCashValue))
            {
                if (mHasTappedOnce)
                {
                    mHasTappedOnce = false;
                    ExtendTimeButtonTappped();
                }
                else
                {
                    mHasTappedOnce = true;
                    SCUtilities.ShowFlyingTextForObject(mExtendTimeButton.gameObject, "TAP_TO_CONFIRM", false);
                    AnimationManager.Instance().LoadGuideAnimationForElement(mExtendTimeButton.gameObject, "guide/button_resize_anim");
                }
            }
            else
            {
                ExtendTimeButtonTappped();
            }
        }

        public void ExtendTimeButtonTappped()
        {
            // Checks cash again because this public method can also be reached without the
            // confirmation step.
            if (SCUserDetailsManager.Instance.GetCashCount() >= mCashValue)
            {
                SCUserDetailsManager.Instance.SpendCash(mCashValue);
                // Reports the spend with sink value 21 and the amount spent.
                SCEventManager.Instance.SendCashSinksByLevelEvent(21, mCashValue);
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().ExtendCateringEventTime();
                base.CloseDialog();
            }
            else
            {
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
            }
        }
        public void OnCloseButtonTapped()
        {
            base.CloseDialog();
        }

        #endregion
    }
}
