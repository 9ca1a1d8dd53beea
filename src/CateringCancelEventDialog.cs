/*
 * Asks the player to confirm cancelling a catering event, at a cash price read from the game
 * variables config. When the player's setting demands a double tap and the cash is affordable, the
 * first tap on the cancel button only shows a confirmation prompt, and the second tap performs the
 * cancel. With too little cash, a cancel opens the cash purchase scene instead. Otherwise the cash
 * is spent, a cash sink event is sent, the catering order event is cancelled on the UI scene and
 * the dialog closes.
 */
using UnityEngine;
using UnityEngine.UI;
using Neuron.Core.Utilities;

namespace StarChef
{
	public class CateringCancelEventDialog : DialogScene 
	{
		public Text mHeaderText;
		public Text mCashText;
		public Text mTimeText;
		public Text mDescText;
		public Button mCancelButton;
		public Button mCloseButton;

		private int mCashValue;
		private bool mHasTappedOnce;
		
		public override void Awake()
		{
			base.Awake();
			mCashValue = 0;
			mHasTappedOnce = false;
		}

		void Start()
		{
			mCancelButton.onClick.AddListener(OnCancelButtonTappped);
			mCloseButton.onClick.AddListener(OnCloseButtonTapped);
		}

		public override void SetupScene()
		{
			base.SetupScene();
			mCashValue = SCGameVariablesConfigManager.Instance().GetCatEvtCancelCashVal();
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mHeaderText, "cat_cacl_evt_head", false);
			mHeaderText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("CAT_CACL_EVT_HEAD");

			SCTextConfigManager.Instance().ApplyTextToTextComponent(mDescText, "cat_cacl_evt_desc", false);
			mDescText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("CAT_CACL_EVT_DESC");

			SCTextConfigManager.Instance().ApplyTextToTextComponent(mCashText, "cat_cacl_evt_cash", false);
			mCashText.text = mCashValue.ToString();

			SCTextConfigManager.Instance().ApplyTextToTextComponent(mTimeText, "cat_cacl_evt_dur", false);
			mTimeText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("CAT_CACL_EVT_OK");
		}

		public void OnCancelButtonTappped()
		{
			// An unaffordable cancel skips the confirmation step and goes straight to
			// CancelButtonTappped, which then opens the cash purchase scene.
			if (PlayerPrefsManager.Instance().GetDoubleTapRequirementForPlayer() && SCUserDetailsManager.Instance.GetCashCount() >= mCashValue)
			{
				if (mHasTappedOnce)
				{
					// Resetting the flag means a later cancel attempt again needs two taps.
					mHasTappedOnce = false;
					CancelButtonTappped();
				}
				else
				{
					mHasTappedOnce = true;
					SCUtilities.ShowFlyingTextForObject(mCancelButton.gameObject, "TAP_TO_CONFIRM", false);
					AnimationManager.Instance().LoadGuideAnimationForElement(mCancelButton.gameObject, "guide/button_resize_anim", true);
				}
			}
			else
			{
				CancelButtonTappped();
			}
			
		}

		public void CancelButtonTappped()
		{
			// Cash is checked again here because this method is also reached without the
			// double-tap branch's check.
			if(SCUserDetailsManager.Instance.GetCashCount() >= mCashValue)
			{
				SCUserDetailsManager.Instance.SpendCash(mCashValue, true);
				SCEventManager.Instance.SendCashSinksByLevelEvent(22, mCashValue);
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().CancelCateringOrderEvent();
				this.CloseDialog();
			}
			else
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
			}
		}
		
		public void OnCloseButtonTapped()
		{
			this.CloseDialog();
		}
	}
}
