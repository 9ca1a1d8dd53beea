/*
 * Runs the dialog shown when the player lacks cash, coins, chef hats or goodies. SetupScene
 * chooses the text setup for the currency, works out the amount to show and reports the shortfall.
 * ShowDialogFor then stores the currency, amount and callbacks, and for coins and goodies only it
 * converts the amount into a cash price. The instant button either pays that price in cash,
 * credits the missing coins or goodies and calls the selector, or sends the player toward buying
 * cash when cash can't cover it. Every path through the instant button ends by closing the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    public class OutOfCurrencyDialog : DialogScene
    {
        public Text mHeader;
        public Text mDescription;
        public Image mReqItemHolder;
        public Text mReqItemCount;
        public Button mInstantButton;
        public Text mInstantText;
        public Text mSpendItemCountText;
        public Image mSpendItemIcon;

        public Button mGoodyStoreButton;
        public Text mGoodyStoreText;
        public Image mGoodyStoreIcon;

        public Button mCloseButton;

        /// <summary>
        /// Currency the dialog was last shown for; it decides both the text and what the instant
        /// button credits.
        /// </summary>
        SCCurrencyType mCurrencyToShow;
        /// <summary>
        /// Cash price of the shortfall, computed only for coins and goodies; for cash and chef hats
        /// it keeps its value from Awake or from an earlier call.
        /// </summary>
        uint mCashRequired;
        /// <summary>
        /// Holds the amount passed to ShowDialogFor for every currency, including goodies, where it
        /// is the goodies amount that gets credited.
        /// </summary>
        uint mCoinsRequired;
        Neuron.CSelectorWithParam mSelector;
        Neuron.CSelector mCloseSelector;
        /// <summary>
        /// Tracks the first tap of a two-tap confirmation on the instant button.
        /// </summary>
        bool mHasTappedOnce;
        
        public override void Awake()
        {
            base.Awake();
            mCurrencyToShow     = SCCurrencyType.eSCCurrencyCash;
            mCashRequired       = 0;
            mCoinsRequired      = 0;
            mHasTappedOnce      = false;

            mSelector           = null;
            mCloseSelector      = null;

            if (mInstantButton != null)
            {
                mInstantButton.onClick.AddListener(OnInstantButtonTapped);
            }
            if (mCloseButton != null)
            {
                mCloseButton.onClick.AddListener(CloseDialog);
            }

            if (mGoodyStoreButton != null)
            {
                mGoodyStoreButton.onClick.AddListener(GoodyStoreButtonTapped);
            }
            // The goody store button, icon and text start hidden; only InitializeOutOfGoodiesScene
            // shows the button and text.
            if (mGoodyStoreButton != null)
            {
                mGoodyStoreButton.gameObject.SetActive(false);
            }
            if (mGoodyStoreIcon != null)
            {
                mGoodyStoreIcon.gameObject.SetActive(false);
            }
            if (mGoodyStoreText != null)
            {
                mGoodyStoreText.gameObject.SetActive(false);
            }
        }

        public void OnInstantButtonTapped()
        {
            // When the player's preference asks for a double tap and cash can cover the price, the
            // first tap only arms mHasTappedOnce and shows a tap-to-confirm hint, and the second
            // tap pays. In every other case, including when cash is short, a single tap goes
            // straight to InstantButtonTapped.
            if (PlayerPrefsManager.Instance().GetDoubleTapRequirementForPlayer() && CanCoverWithCash())
            {
                if (mHasTappedOnce == true)
                {
                    // Cleared before paying, so the next purchase needs two taps again.
                    mHasTappedOnce = false;
                    InstantButtonTapped();
                }
                else
                {
                    mHasTappedOnce = true;
                    SCUtilities.ShowFlyingTextForObject(mInstantButton.gameObject, "TAP_TO_CONFIRM", false);
                    AnimationManager.Instance().LoadGuideAnimationForElement(mInstantButton.gameObject, "guide/button_resize_anim", true, null);
                }
            }
            else
            {
                InstantButtonTapped();
            }
        }

        /// <summary>
        /// Only coins and goodies have a cash price (ShowDialogFor); a cash or chef hats shortfall
        /// can't be covered with cash.
        /// </summary>
        bool CanCoverWithCash()
        {
            return (mCurrencyToShow == SCCurrencyType.eSCCurrencyCoins || mCurrencyToShow == SCCurrencyType.eSCCurrencyGoodies)
                && SCUserDetailsManager.Instance.GetCashCount() >= mCashRequired;
        }

        public void InstantButtonTapped()
        {
            // A dialog that is already closing neither pays nor redirects, but CloseDialog at the
            // end still runs.
            if (!mIsDialogClosing)
            {
                if (CanCoverWithCash())
                {
                    SCAudioManager.SC_PLAY_SFX("sfx_instant_complete");
                    // When the dialog was opened through SetupScene, mCoinsRequired is the
                    // shortfall. A 500-coin cost with 320 held spends mCashRequired cash and adds
                    // 180 coins, leaving exactly enough. The current coin or goodies count is
                    // saved before the credit is added.
                    SCEventManager.Instance.SendBypassWithCashEvents((int)mCashRequired);
                    SCUserDetailsManager.Instance.SpendCash((int)mCashRequired, true);

                    if (mCurrencyToShow == SCCurrencyType.eSCCurrencyGoodies)
                    {
                        SCUserDetailsManager.Instance.SaveGoodiesCountForAnimation();
                        SCUserDetailsManager.Instance.AddToGoodiesCount((int)mCoinsRequired);
                    }
                    else
                    {
                        SCUserDetailsManager.Instance.SaveCoinsCountForAnimation();
                        SCUserDetailsManager.Instance.AddToCoinsCount((int)mCoinsRequired);
                    }

                    if (mSelector != null)
                    {
                        // The selector receives this dialog and can read the currency and required
                        // amounts through its public getters.
                        mSelector(this);
                    }
                }
                else
                {
                    SCAudioManager.SC_PLAY_SFX("tap");
                    // Not enough cash: the bypass variables are cleared, and an open
                    // SpecialObjectUIScene dialog is closed. The player is then sent to the cash
                    // store or shown an alert.
                    SCEventManager.Instance.SetBypassGlobalVariables(string.Empty, 0);
                    SpecialObjectUIScene _Scene = SceneHandler.Instance().GetDialogScene<SpecialObjectUIScene>(17003);
                    if (_Scene != null)
                    {
                        mCloseSelector = null;
                        _Scene.CloseDialog();
                    }

                    // The cash store opens only in the main in-game user kitchen scene; any other
                    // scene shows an alert instead. The reported shortfall is the cash price minus
                    // the cash held.
                    if (SCUserSceneManager.Instance().GetCurrentUserScene() == eSCUserScene.eSCUserSceneMainInGameUserKitchen)
                    {
                        SCEventManager.Instance.SendOutofCurrencyEvent(SCOutOfCurrencyType.eSCCash, (int)mCashRequired - SCUserDetailsManager.Instance.GetCashCount());
                        SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
                    }
                    else
                    {
                        SCUtilities.ShowAlertDialogForKey("SC_FRIEND_OUTOF_CASH_HDR", "SC_FRIEND_OUTOF_CASH_DESC");
                    }
                }
            }

            CloseDialog();
        }

        public void GoodyStoreButtonTapped()
        {
            SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyGoodies);
            CloseDialog();
        }
        
        public void SetupScene(SCCurrencyType inCurrencyType, uint inCount, Neuron.CSelectorWithParam inSelector, Neuron.CSelector inCloseSelector)
        {
            // Cash and chef hats pass inCount through unchanged, while coins and goodies pass the
            // shortfall against the current count. The subtraction is done in int and then cast to
            // uint, so the result is a meaningful count only when inCount exceeds the amount held.
            // For example, 500 coins needed with 320 held shows 180. Chef hats send no
            // out-of-currency event.
            switch (inCurrencyType)
            {
            case SCCurrencyType.eSCCurrencyCash:
                InitializeOutOfCurrencyScene();
                ShowDialogFor(SCCurrencyType.eSCCurrencyCash, inCount, inSelector, inCloseSelector);
                // The event reports the cash shortfall, inCount minus the cash held, while the
                // dialog itself is given inCount.
                SCEventManager.Instance.SendOutofCurrencyEvent(SCOutOfCurrencyType.eSCCash, (int)inCount - SCUserDetailsManager.Instance.GetCashCount());
                break;

            case SCCurrencyType.eSCCurrencyCoins:
                InitializeOutOfCurrencyScene();
                int coinsCount = 0;
                coinsCount = SCUserDetailsManager.Instance.GetCoinsCount();
                ShowDialogFor(SCCurrencyType.eSCCurrencyCoins, (uint)((int)inCount - coinsCount), inSelector, inCloseSelector);
                SCEventManager.Instance.SendOutofCurrencyEvent(SCOutOfCurrencyType.eSCCoins, (int)inCount - coinsCount);
                break;

            case SCCurrencyType.eSCCurrencyChefHats:
                InitializeOutOfCurrencyScene();
                ShowDialogFor(SCCurrencyType.eSCCurrencyChefHats, inCount, inSelector, inCloseSelector);
                break;

            case SCCurrencyType.eSCCurrencyGoodies:
                // Goodies use the goodies setup, which also reveals the goody store button and
                // text.
                InitializeOutOfGoodiesScene();
                int goodiesCount = 0;
                goodiesCount = SCUserDetailsManager.Instance.GetGoodiesCount();
                ShowDialogFor(SCCurrencyType.eSCCurrencyGoodies, (uint)((int)inCount - goodiesCount), inSelector, inCloseSelector);
                SCEventManager.Instance.SendOutofCurrencyEvent(SCOutOfCurrencyType.eSCGoodies, (int)inCount - goodiesCount);
                break;

            default:
                break;
            }
        }

        public SCCurrencyType GetCurrencyTypeNeeded()
        {
            return mCurrencyToShow;
        }

        public uint GetCoinsRequired()
        {
            return mCoinsRequired;
        }

        public uint GetCashRequired()
        {
            return mCashRequired;
        }

        public void InitializeOutOfCurrencyScene()
        {
            // Re-enables the instant button and applies the shared text for every currency.
            // ShowDialogFor then overwrites the header, description and counts for coins and
            // goodies only.
            mInstantButton.interactable = true;
            // Text Config
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mHeader, "out_curr_header");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mDescription, "out_curr_desc");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mInstantText, "out_curr_instant");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mSpendItemCountText, "out_curr_cash_req", true, false, false);
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mReqItemCount, "out_curr_coin_req", true, false, false);
        }

        public void InitializeOutOfGoodiesScene()
        {
            InitializeOutOfCurrencyScene();

            if (mGoodyStoreButton != null)
            {
                mGoodyStoreButton.gameObject.SetActive(true);
            }
            if (mGoodyStoreIcon != null)
            {
                // The goody store icon stays hidden even in the goodies setup.
                mGoodyStoreIcon.gameObject.SetActive(false);
            }
            if (mGoodyStoreText != null)
            {
                mGoodyStoreText.gameObject.SetActive(true);
                // The text is first applied from the config and then replaced by the localized
                // store string, so the visible words come from the second call.
                SCTextConfigManager.Instance().ApplyTextToTextComponent(mGoodyStoreText, "out_curr_ask_friend");
                mGoodyStoreText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("GOODIES_STORE");
            }
        }

        public void ShowDialogFor(SCCurrencyType inCurrencyType, uint inCount, Neuron.CSelectorWithParam inSelector = null, Neuron.CSelector inCloseSelector  = null)
        {
            // Callbacks are replaced on every call, and passing null clears them.
            mCurrencyToShow         = inCurrencyType;
            mCoinsRequired          = inCount;
            mSelector               = inSelector;
            mCloseSelector          = inCloseSelector;

            if (mCurrencyToShow == SCCurrencyType.eSCCurrencyCoins)
            {
                mHeader.text       = CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_COINS");
                mDescription.text  = CLocalizationManager.Instance().GetLocalizedStringForKey("USE_CASH_INSTEAD_COINS");
                mReqItemCount.text =  string.Format("{0:n0}", inCount);
                // The cash price comes from the game variables config; both the required count and
                // the price are shown with group separators.
                mCashRequired       = SCGameVariablesConfigManager.Instance().GetEquivalentCashForCoins(inCount);
                mSpendItemCountText.text = string.Format("{0:n0}", mCashRequired);
            }
            else if (mCurrencyToShow == SCCurrencyType.eSCCurrencyGoodies)
            {
                mHeader.text       = CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_GOODIES");
                mDescription.text  = CLocalizationManager.Instance().GetLocalizedStringForKey("USE_CASH_INSTEAD_GOODIES");
                mReqItemCount.text =  string.Format("{0:n0}", inCount);
                mCashRequired       = SCGameVariablesConfigManager.Instance().GetEquivalentCashForGoodies(inCount);
                mSpendItemCountText.text = string.Format("{0:n0}", mCashRequired);
            }
        }

        public void EmptyWalletAnimationEnded(Object inObject)
        {
        }

        public void HouseflyAnimationEnded(Object inObject)
        {
        }
    }
}
