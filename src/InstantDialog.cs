/*
 * Drives a pop-up that offers to finish an action immediately for cash when the player lacks the
 * ingredients, recipes, counter items or collectibles it needs. A caller first fills the dialog
 * with ShowDialogFor or ShowNewDialogFor, which store the cost, the instant type and three
 * callbacks and build a centred row of item icons under mBaseObject. Tapping the instant button
 * goes through OnInstantButtonTapped, which may ask for a confirming second tap.
 * InstantButtonTapped then either spends the cash and runs the success callback, or reports the
 * shortfall, runs the fail callback and opens the cash store. The runtime-built icon row is
 * destroyed with the dialog in OnDestroy.
 */
using Neuron;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    /// <summary>
    /// Dialog scene whose inspector fields point at the header, description, cost text, buttons and
    /// item template; all runtime state is reset in Awake and filled by one of the two ShowDialog
    /// methods.
    /// </summary>
    public class InstantDialog : DialogScene
    {
        public GameObject mBaseObject;
        public Text mHeader;
        public Text mDescription;
        public Image mReqItemHolder;
        public Text mReqItemCount;
        public GameObject mReqItemIcon;
        public Button mInstantButton;
        public Text mInstantText;
        public Text mSpendItemCountText;
        public Image mSpendItemIcon;
        public Button mGoodyStoreButton;
        public Text mGoodyStoreText;
        public Image mGoodyStoreIcon;
        public Button mCloseButton;
        /// <summary>
        /// Prefab cloned once per item by ShowNewDialogFor; it must carry an InstantDialogItem
        /// component, because that method reads its image and count texts.
        /// </summary>
        public GameObject mInstantDialogItemPrefab;
        /// <summary>
        /// Parent object for the generated item icons; created by the ShowDialog methods only when
        /// the item list is not empty, and destroyed in OnDestroy.
        /// </summary>
        private GameObject mItemHolder;
        /// <summary>
        /// Decides which cash-sink event is sent after a successful purchase; Awake starts it at
        /// eSCInstantCook.
        /// </summary>
        private SCInstantType mInstantType;
        /// <summary>
        /// Cash price of the instant action, set by the ShowDialog methods and compared with the
        /// player's cash on each tap; it stays 0 from Awake if no ShowDialog branch sets it.
        /// </summary>
        private uint mCashRequired;
        /// <summary>
        /// Vertical offset of the instant button that OnDestroy undoes; OnEnable sets it back to 0
        /// each time the object is enabled.
        /// </summary>
        private Int32 mButtonShift;
        /// <summary>
        /// True after a first tap that still waits for confirmation when the double-tap preference
        /// is on; cleared by the confirming tap.
        /// </summary>
        private bool mHasTappedOnce;
        /// <summary>
        /// Invoked with this dialog after cash is spent; may be null.
        /// </summary>
        private CSelectorWithParam mSuccesSelector;
        /// <summary>
        /// Invoked with this dialog when the player cannot afford the cost; may be null.
        /// </summary>
        private CSelectorWithParam mFailSelector;
        /// <summary>
        /// Parameterless callback run when the dialog is closed through the close button or the
        /// CloseDialog override; may be null.
        /// </summary>
        private CSelector mCloseSelector;

        /// <summary>
        /// Resets every runtime field so a reused or fresh dialog starts without a cost, callbacks
        /// or icon row, hides the required-item and store elements, and wires the two buttons. The
        /// listeners are added here, once per object, so they are not stacked when the dialog is
        /// shown again. Each reference is null-checked, so a layout without one of these elements
        /// still initialises.
        /// </summary>
        public override void Awake()
        {
            base.Awake();
            mInstantType = SCInstantType.eSCInstantCook;
            mCashRequired = 0;
            mItemHolder = null;
            mSuccesSelector = null;
            mFailSelector = null;
            mCloseSelector = null;

            if (mReqItemHolder != null)
            {
                mReqItemHolder.gameObject.SetActive(false);
            }

            if (mReqItemCount != null)
            {
                mReqItemCount.gameObject.SetActive(false);
            }

            if (mReqItemIcon != null)
            {
                mReqItemIcon.SetActive(false);
            }

            if (mInstantButton != null)
            {
                // The instant button goes through the double-tap check first, not straight to the
                // purchase.
                mInstantButton.onClick.AddListener(
                    delegate ()
                    {
                        OnInstantButtonTapped();
                    }
                );
            }

            if (mCloseButton != null)
            {
                // The close button path runs the close callback and tap sound before closing.
                mCloseButton.onClick.AddListener(
                   delegate ()
                   {
                       CloseButtonTapped();
                   }
                );
            }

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

            mHasTappedOnce = false;
        }

        private void OnEnable()
        {
            mButtonShift = 0;
        }

        void Start()
        {

        }

        /// <summary>
        /// Removes the generated icon row with the dialog, since it was created at runtime and is
        /// not part of the prefab.
        /// </summary>
        public override void OnDestroy()
        {
            if (mItemHolder != null)
            {
                UnityEngine.Object.Destroy(mItemHolder);
                mItemHolder = null;
            }

            // Moves the button back down by the stored offset, so a positive mButtonShift of 20
            // lowers localPosition.y by 20; the Vector3 made from two values gets z = 0.
            if (mButtonShift > 0)
            {
                mInstantButton.transform.localPosition = new Vector3(mInstantButton.transform.localPosition.x, mInstantButton.transform.localPosition.y - mButtonShift);
                mButtonShift = 0;
            }
            base.OnDestroy();
        }

        /// <summary>
        /// When the player's preference asks for double taps and the cash is enough, the first tap
        /// only sets mHasTappedOnce, shows a "tap to confirm" flying text and a resize guide
        /// animation, and the second tap buys. When the preference is off, or the player cannot
        /// afford the cost, one tap goes straight to InstantButtonTapped, so the fail path needs no
        /// confirmation.
        /// </summary>
        public void OnInstantButtonTapped()
        {
            if ((PlayerPrefsManager.Instance().GetDoubleTapRequirementForPlayer()
               && SCUserDetailsManager.Instance.GetCashCount() >= (Int64)mCashRequired))
            {
                if (mHasTappedOnce == true)
                {
                    mHasTappedOnce = false;
                    InstantButtonTapped();
                }
                else
                {
                    mHasTappedOnce = true;
                    SCUtilities.ShowFlyingTextForObject(mInstantButton.gameObject, "TAP_TO_CONFIRM");
                    AnimationManager.Instance().LoadGuideAnimationForElement(mInstantButton.gameObject, "guide/button_resize_anim");
                }
            }
            else
            {
                InstantButtonTapped();
            }
        }

        /// <summary>
        /// Finishes the purchase attempt and closes the dialog in both outcomes. On success the
        /// bypass event is sent before the cash is spent, then a sink event matched to the instant
        /// type, then the success callback. On failure the shortfall is reported, the fail callback
        /// runs, and the cash store opens.
        /// </summary>
        public void InstantButtonTapped()
        {
            SCAudioManager.SC_PLAY_SFX("sfx_instant_complete");
            if (SCUserDetailsManager.Instance.GetCashCount() >= (Int64)mCashRequired)
            {
                SCEventManager.Instance.SendBypassWithCashEvents((int)mCashRequired);
                SCUserDetailsManager.Instance.SpendCash((int)mCashRequired, true);

                // Cook maps to CookingBypass, Hire to UpgradeBypass and Serve to DeliveryBypass;
                // every other instant type sends no sink event.
                switch (mInstantType)
                {
                    case SCInstantType.eSCInstantCook:
                        SCEventManager.Instance.SendCashSinksByLevelEvent((int)eSinkSource.CookingBypass, (int)mCashRequired);
                        break;
                    case SCInstantType.eSCInstantHire:
                        SCEventManager.Instance.SendCashSinksByLevelEvent((int)eSinkSource.UpgradeBypass, (int)mCashRequired);
                        break;
                    case SCInstantType.eSCInstantServe:
                        SCEventManager.Instance.SendCashSinksByLevelEvent((int)eSinkSource.DeliveryBypass, (int)mCashRequired);
                        break;
                    default:
                        break;
                }

                if (mSuccesSelector != null)
                {
                    mSuccesSelector.Invoke(this);
                }
            }
            else
            {
                // The reported amount is the shortfall: a cost of 25 with 10 cash on hand gives
                // 15.
                SCEventManager.Instance.SendOutofCurrencyEvent((int)eEventSource.Instant, (int)mCashRequired - SCUserDetailsManager.Instance.GetCashCount());
                if (mFailSelector != null)
                {
                    mFailSelector.Invoke(this);
                }
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
            }

            // Calls the base close directly, so the close callback and tap sound of this class's
            // CloseDialog override do not run after a purchase attempt.
            base.CloseDialog();
        }

        /// <summary>
        /// Runs the close callback before the base close, so the caller hears of a dismissal even
        /// though no purchase took place.
        /// </summary>
        public void CloseButtonTapped()
        {
            if (mCloseSelector != null)
            {
                mCloseSelector.Invoke();
            }
            SCAudioManager.SC_PLAY_SFX("tap");
            base.CloseDialog();
        }

        /// <summary>
        /// Same steps as CloseButtonTapped, so closing from outside this class also runs the close
        /// callback and plays the tap sound.
        /// </summary>
        public override void CloseDialog()
        {
            if (mCloseSelector != null)
            {
                mCloseSelector.Invoke();
            }
            SCAudioManager.SC_PLAY_SFX("tap");
            base.CloseDialog();
        }

        /// <summary>
        /// Re-enables the instant button, applies the configured text styles to the header,
        /// description and cost texts, and hides the required-item template. Unlike Awake it does
        /// not null-check these references, so all of them must be assigned.
        /// </summary>
        public void InitializeScene()
        {
            mInstantButton.interactable = true;
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mHeader, "out_curr_header");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mDescription, "out_curr_desc");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mInstantText, "out_curr_instant");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mSpendItemCountText, "out_curr_cash_req", true);
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mReqItemCount, "out_curr_coin_req");
            mReqItemHolder.gameObject.SetActive(false);
            mReqItemCount.gameObject.SetActive(false);
            mReqItemIcon.SetActive(false);

        }

        /// <summary>
        /// Sets up the dialog from plain entity ids and stores the cost, type and callbacks that
        /// the tap handlers use later. Cook, Serve, CateringServe and CounterItem share one layout
        /// and the cost formatted with group separators. Upgrade shows the cost with ToString and
        /// the same icon row. Hire shows only texts and cost. Any other type stores only the
        /// callbacks and type, so texts and mCashRequired keep their earlier values.
        /// </summary>
        public void ShowDialogFor(SCInstantType inInstantType, uint inCashCount, List<int> inItems, CSelectorWithParam inSuccessSelector, CSelectorWithParam inFailSelector, CSelector inCloseSelector)
        {
            mSuccesSelector = inSuccessSelector;
            mFailSelector = inFailSelector;
            mInstantType = inInstantType;
            mCloseSelector = inCloseSelector;

            if (inInstantType == SCInstantType.eSCInstantCook || inInstantType == SCInstantType.eSCInstantServe || inInstantType == SCInstantType.eSCInstantCateringServe || inInstantType == SCInstantType.eSCInstantCounterItem)
            {
                if (inInstantType == SCInstantType.eSCInstantCook)
                {
                    mHeader.text = CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_INGREDIENTS", string.Empty);
                    mDescription.text = CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_INGREDIENTS_DESC", string.Empty);
                }
                else if ((inInstantType == SCInstantType.eSCInstantServe) || (inInstantType == SCInstantType.eSCInstantCateringServe))
                {
                    mHeader.text = CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_RECIPES", string.Empty);
                    mDescription.text = CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_RECIPES_DESC", string.Empty);
                }
                else if (inInstantType == SCInstantType.eSCInstantCounterItem)
                {
                    mHeader.text = CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_COUNTER_ITEMS", string.Empty);
                    mDescription.text = CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_COUNTER_ITEMS_DESC", string.Empty);
                }

                // "{0:n0}" adds digit grouping and no decimals, so 1500 shows as "1,500" under an
                // English culture; the Upgrade and Hire branches show "1500".
                mSpendItemCountText.text = string.Format("{0:n0}", inCashCount);
                mCashRequired = inCashCount;

                // An empty item list builds no holder, so mItemHolder stays as it was and
                // OnDestroy has nothing new to remove.
                if (inItems.Count > 0)
                {
                    // The holder gets a fully transparent Image, so it takes up the row's rect
                    // without drawing anything.
                    mItemHolder = new GameObject("Holder", typeof(RectTransform), typeof(Image));
                    mItemHolder.transform.parent = mBaseObject.gameObject.transform;
                    Image imageComp = mItemHolder.GetComponent<Image>();
                    imageComp.color = Color.clear;

                    // nextX is the gap between icons and also the left margin; xDelta is the
                    // running left edge of the next icon, measured from the left end of the row.
                    float nextX = SCUtilities.GetUIScaledX(10.0f);
                    float xDelta = nextX;

                    // The row copies the hidden template's size and local position, so the
                    // template only sets where the icons appear.
                    Rect finalRect = mReqItemHolder.rectTransform.rect;
                    finalRect.x = mReqItemHolder.transform.localPosition.x;
                    finalRect.y = mReqItemHolder.transform.localPosition.y;

                    // Icons are square, with the side set to the template's height. The total
                    // width is one gap plus one icon-and-gap per item: with gap 10, height 50 and
                    // 3 items, 10 + 60 × 3 = 190.
                    float itemWidth = finalRect.height, itemHeight = finalRect.height;
                    finalRect.width = (nextX + (itemWidth + nextX) * inItems.Count);


                    foreach (int entityId in inItems)
                    {
                        GameObject itemObj = new GameObject("item", typeof(RectTransform), typeof(Image));
                        itemObj.transform.parent = mItemHolder.transform;
                        Image image = itemObj.GetComponent<Image>();
                        itemObj.GetComponent<RectTransform>().sizeDelta = new Vector2(itemWidth, itemHeight);
                        // Icon centres are taken from the row's centre: with the numbers above,
                        // -95 + 25 + 10 = -60, then 0, then 60, so the icons sit evenly spaced
                        // around the middle.
                        itemObj.transform.localPosition = new Vector3((-finalRect.width / 2.0f) + itemWidth / 2.0f + xDelta, 0.0f);

                        SCGameObjectManager.Instance.FillItemForElement(
                            image,
                            SCGameEntity.GetGameEntityType((uint)entityId),
                            entityId,
                            true,
                            (texObj) =>
                            {
                                // Records each loaded texture name once in the scene's list,
                                // skipping it when the list or the texture is null.
                                if (mLoadedTextureNames != null && texObj != null && !mLoadedTextureNames.Contains(texObj.name))
                                {
                                    mLoadedTextureNames.Add(texObj.name);
                                }
                            },
                            "InstantDialog/"
                        );
                        image.preserveAspect = true;

                        // Advances by one icon plus one gap; after the last item xDelta equals the
                        // width computed before the loop.
                        xDelta += itemWidth + nextX;
                    }

                    // Reassigns the width from the loop total, which matches the earlier formula,
                    // then sizes the holder.
                    finalRect.width = xDelta;
                    mItemHolder.GetComponent<RectTransform>().sizeDelta = new Vector2(finalRect.width, finalRect.height);
                    mItemHolder.transform.localPosition = new Vector3(finalRect.x, finalRect.y);
                    // Setting transform.parent keeps the world scale, so the holder's local scale
                    // is set back to 1 to match the dialog's scale.
                    mItemHolder.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                }
            }
            else if (inInstantType == SCInstantType.eSCInstantUpgrade)
            {
                // Same icon row as the first branch, but the cost is shown without digit grouping.
                mHeader.text = CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_COLLECTIBLES", string.Empty);
                mDescription.text = CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_COLLECTIBLES_DESC", string.Empty);

                mSpendItemCountText.text = inCashCount.ToString();
                mCashRequired = inCashCount;

                if (inItems.Count > 0)
                {
                    mItemHolder = new GameObject("Holder", typeof(RectTransform), typeof(Image));
                    mItemHolder.transform.parent = mBaseObject.gameObject.transform;
                    Image imageComp = mItemHolder.GetComponent<Image>();
                    imageComp.color = Color.clear;

                    float nextX = SCUtilities.GetUIScaledX(10.0f);
                    float xDelta = nextX;

                    Rect finalRect = mReqItemHolder.rectTransform.rect;
                    finalRect.x = mReqItemHolder.transform.localPosition.x;
                    finalRect.y = mReqItemHolder.transform.localPosition.y;

                    float itemWidth = finalRect.height, itemHeight = finalRect.height;
                    finalRect.width = (nextX + (itemWidth + nextX) * inItems.Count);

                    foreach (int entityId in inItems)
                    {
                        GameObject itemObj = new GameObject("item", typeof(RectTransform), typeof(Image));
                        itemObj.transform.parent = mItemHolder.transform;
                        Image image = itemObj.GetComponent<Image>();
                        itemObj.GetComponent<RectTransform>().sizeDelta = new Vector2(itemWidth, itemHeight);
                        itemObj.transform.localPosition = new Vector3((-finalRect.width / 2.0f) + itemWidth / 2.0f + xDelta, 0.0f);

                        SCGameObjectManager.Instance.FillItemForElement(
                            image,
                            SCGameEntity.GetGameEntityType((uint)entityId),
                            entityId,
                            true,
                            (texObj) =>
                            {
                                if (mLoadedTextureNames != null && texObj != null && !mLoadedTextureNames.Contains(texObj.name))
                                {
                                    mLoadedTextureNames.Add(texObj.name);
                                }
                            },
                            "InstantDialog/"
                        );

                        xDelta += itemWidth + nextX;
                    }

                    finalRect.width = xDelta;
                    mItemHolder.GetComponent<RectTransform>().sizeDelta = new Vector2(finalRect.width, finalRect.height);
                    mItemHolder.transform.localPosition = new Vector3(finalRect.x, finalRect.y);
                    mItemHolder.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                }
            }
            else if (inInstantType == SCInstantType.eSCInstantHire)
            {
                // Hire builds no icon row; any items passed in are ignored.
                mHeader.text = CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_RECIPE_COOKED", string.Empty);
                mDescription.text = CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_RECIPE_COOKED_DESC", string.Empty);

                mSpendItemCountText.text = inCashCount.ToString();
                mCashRequired = inCashCount;
            }
        }

        /// <summary>
        /// Works like ShowDialogFor, but each item is a clone of mInstantDialogItemPrefab that also
        /// shows how many the player has against how many are needed. The same type branches, cost
        /// formatting and layout numbers apply. Only the Cook, Serve, CateringServe and CounterItem
        /// branch applies configured text styles to the count texts.
        /// </summary>
        public void ShowNewDialogFor(SCInstantType inInstantType, uint inCashCount, List<InstantPurchaseInfo> inItems, CSelectorWithParam inSuccessSelector, CSelectorWithParam inFailSelector, CSelector inCloseSelector)
        {
            mSuccesSelector = inSuccessSelector;
            mFailSelector = inFailSelector;
            mInstantType = inInstantType;
            mCloseSelector = inCloseSelector;

            if (inInstantType == SCInstantType.eSCInstantCook || inInstantType == SCInstantType.eSCInstantServe || inInstantType == SCInstantType.eSCInstantCateringServe || inInstantType == SCInstantType.eSCInstantCounterItem)
            {
                if (inInstantType == SCInstantType.eSCInstantCook)
                {
                    mHeader.text = CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_INGREDIENTS", string.Empty);
                    mDescription.text = CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_INGREDIENTS_DESC", string.Empty);
                }
                else if ((inInstantType == SCInstantType.eSCInstantServe) || (inInstantType == SCInstantType.eSCInstantCateringServe))
                {
                    mHeader.text = CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_RECIPES", string.Empty);
                    mDescription.text = CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_RECIPES_DESC", string.Empty);
                }
                else if (inInstantType == SCInstantType.eSCInstantCounterItem)
                {
                    mHeader.text = CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_COUNTER_ITEMS", string.Empty);
                    mDescription.text = CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_COUNTER_ITEMS_DESC", string.Empty);
                }

                mSpendItemCountText.text = string.Format("{0:n0}", inCashCount);
                mCashRequired = inCashCount;

                if (inItems.Count > 0)
                {
                    mItemHolder = new GameObject("Holder", typeof(RectTransform), typeof(Image));
                    mItemHolder.transform.parent = mBaseObject.gameObject.transform;
                    Image imageComp = mItemHolder.GetComponent<Image>();
                    imageComp.color = Color.clear;

                    float nextX = SCUtilities.GetUIScaledX(10.0f);
                    float xDelta = nextX;

                    Rect finalRect = mReqItemHolder.rectTransform.rect;
                    finalRect.x = mReqItemHolder.transform.localPosition.x;
                    finalRect.y = mReqItemHolder.transform.localPosition.y;

                    float itemWidth = finalRect.height, itemHeight = finalRect.height;
                    finalRect.width = (nextX + (itemWidth + nextX) * inItems.Count);


                    foreach (InstantPurchaseInfo itemInfo in inItems)
                    {
                        // Instantiate without a parent creates the clone at root level; it is
                        // moved under the holder below, before it is sized and positioned.
                        GameObject itemObj = GameObject.Instantiate(mInstantDialogItemPrefab);
                        InstantDialogItem itemComp = itemObj.GetComponent<InstantDialogItem>();
                        SCTextConfigManager.Instance().ApplyTextToTextComponent(itemComp.mHaveCount, "have_count", true);
                        SCTextConfigManager.Instance().ApplyTextToTextComponent(itemComp.mNeedCount, "need_count", true);

                        itemObj.transform.parent = mItemHolder.transform;
                        itemObj.GetComponent<RectTransform>().sizeDelta = new Vector2(itemWidth, itemHeight);
                        itemObj.transform.localPosition = new Vector3((-finalRect.width / 2.0f) + itemWidth / 2.0f + xDelta, 0.0f);

                        SCGameObjectManager.Instance.FillItemForElement(
                            itemComp.mImage,
                            SCGameEntity.GetGameEntityType((uint)itemInfo.mEntityId),
                            itemInfo.mEntityId,
                            true,
                            (texObj) =>
                            {
                                if (mLoadedTextureNames != null && texObj != null && !mLoadedTextureNames.Contains(texObj.name))
                                {
                                    mLoadedTextureNames.Add(texObj.name);
                                }
                            },
                            "InstantDialog/"
                        );
                        itemComp.mImage.preserveAspect = true;
                        // When both counts are 0 the count texts are left blank, so an item with
                        // no quantity shows just its icon.
                        if (itemInfo.mHaveCount == 0 && itemInfo.mNeedCount == 0)
                        {
                            itemComp.mHaveCount.text = string.Empty;
                            itemComp.mNeedCount.text = string.Empty;
                        }
                        else
                        {
                            // Counts read as have followed by "/need", for example "3" and "/5".
                            itemComp.mHaveCount.text = itemInfo.mHaveCount.ToString();
                            itemComp.mNeedCount.text = "/" + itemInfo.mNeedCount.ToString();
                        }

                        // When the player already has enough, for example 5 of 5, the have-count
                        // gets the alternative font material. Zero of zero also passes this test,
                        // but its text is blank.
                        if (itemInfo.mHaveCount >= itemInfo.mNeedCount)
                            Text_Ext.SetTextMaterial(itemComp.mHaveCount, "Materials/Description_01_FontMat");

                        xDelta += itemWidth + nextX;
                    }

                    finalRect.width = xDelta;
                    mItemHolder.GetComponent<RectTransform>().sizeDelta = new Vector2(finalRect.width, finalRect.height);
                    mItemHolder.transform.localPosition = new Vector3(finalRect.x, finalRect.y);
                    mItemHolder.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                }
            }
            else if (inInstantType == SCInstantType.eSCInstantUpgrade)
            {
                mHeader.text = CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_COLLECTIBLES", string.Empty);
                mDescription.text = CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_COLLECTIBLES_DESC", string.Empty);

                mSpendItemCountText.text = inCashCount.ToString();
                mCashRequired = inCashCount;

                if (inItems.Count > 0)
                {
                    mItemHolder = new GameObject("Holder", typeof(RectTransform), typeof(Image));
                    mItemHolder.transform.parent = mBaseObject.gameObject.transform;
                    Image imageComp = mItemHolder.GetComponent<Image>();
                    imageComp.color = Color.clear;

                    float nextX = SCUtilities.GetUIScaledX(10.0f);
                    float xDelta = nextX;

                    Rect finalRect = mReqItemHolder.rectTransform.rect;
                    finalRect.x = mReqItemHolder.transform.localPosition.x;
                    finalRect.y = mReqItemHolder.transform.localPosition.y;

                    float itemWidth = finalRect.height, itemHeight = finalRect.height;
                    finalRect.width = (nextX + (itemWidth + nextX) * inItems.Count);

                    // Upgrade items always show their counts, even at zero, and skip the
                    // text-style step that the branch above applies.
                    foreach (InstantPurchaseInfo itemInfo in inItems)
                    {
                        GameObject itemObj = GameObject.Instantiate(mInstantDialogItemPrefab);
                        InstantDialogItem itemComp = itemObj.GetComponent<InstantDialogItem>();

                        itemObj.transform.parent = mItemHolder.transform;
                        itemObj.GetComponent<RectTransform>().sizeDelta = new Vector2(itemWidth, itemHeight);
                        itemObj.transform.localPosition = new Vector3((-finalRect.width / 2.0f) + itemWidth / 2.0f + xDelta, 0.0f);

                        SCGameObjectManager.Instance.FillItemForElement(
                            itemComp.mImage,
                            SCGameEntity.GetGameEntityType((uint)itemInfo.mEntityId),
                            itemInfo.mEntityId,
                            true,
                            (texObj) =>
                            {
                                if (mLoadedTextureNames != null && texObj != null && !mLoadedTextureNames.Contains(texObj.name))
                                {
                                    mLoadedTextureNames.Add(texObj.name);
                                }
                            },
                            "InstantDialog/"
                        );
                        itemComp.mImage.preserveAspect = true;
                        // Always shows both counts, so zero of zero reads as "0" and "/0".
                        itemComp.mHaveCount.text = itemInfo.mHaveCount.ToString();
                        itemComp.mNeedCount.text = "/" + itemInfo.mNeedCount.ToString();

                        if (itemInfo.mHaveCount >= itemInfo.mNeedCount)
                            Text_Ext.SetTextMaterial(itemComp.mHaveCount, "Materials/Description_01_FontMat");

                        xDelta += itemWidth + nextX;
                    }

                    finalRect.width = xDelta;
                    mItemHolder.GetComponent<RectTransform>().sizeDelta = new Vector2(finalRect.width, finalRect.height);
                    mItemHolder.transform.localPosition = new Vector3(finalRect.x, finalRect.y);
                    mItemHolder.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                }
            }
            else if (inInstantType == SCInstantType.eSCInstantHire)
            {
                // Hire shows no item row here either; the list passed in is not read.
                mHeader.text = CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_RECIPE_COOKED", string.Empty);
                mDescription.text = CLocalizationManager.Instance().GetLocalizedStringForKey("NOT_ENOUGH_RECIPE_COOKED_DESC", string.Empty);

                mSpendItemCountText.text = inCashCount.ToString();
                mCashRequired = inCashCount;
            }
        }

        private void EmptyWalletAnimationEnded(UnityEngine.Object inOject)
        {
        }

        private void HouseflyAnimationEnded(UnityEngine.Object inObject)
        {
        }

    }
}
