/*
 * Shows the player's pending in-app purchase rewards (coins, cash, goodies) and credits them when
 * the claim button is tapped. Awake wires the button to CollectItem. SetupScene reads the three
 * pending amounts, hides all five item slots, then shows a layout picked by how many amounts are
 * positive: slots 1 to 3 for three, slots 4 and 5 for two, slot 2 for one. CollectItem reads the
 * amounts again, credits each positive one, saves user state, starts collect animations from the
 * slots SetupScene filled and closes the dialog. mDisplayCount carries the layout choice between
 * the two methods, so SetupScene must run before CollectItem for the animation origins to match.
 */
using UnityEngine;
using StarChef;
using UnityEngine.UI;

/******************************************************************************
 * @brief       Display In App Purchased Items For Claiming
 ******************************************************************************/
public class InAppCollectDialog : StarChef.DialogScene
{
    public Text mHeaderName;
    public Text mDescription;
    public Text mClaimText;
    public Text mValueText1;
    public Text mValueText2;
    public Text mValueText3;
    public Text mValueText4;
    public Text mValueText5;
    public Button mClaimButton;
    public Image mItem1;
    public Image mItem2;
    public Image mItem3;
    public Image mItem4;
    public Image mItem5;
    public GameObject mRayGlow1;
    public GameObject mRayGlow2;
    public GameObject mRayGlow3;
    public GameObject mRayGlow4;
    public GameObject mRayGlow5;
    /// <summary>
    /// Count of positive amounts found by SetupScene, 0 to 3. CollectItem branches on it to reuse
    /// the same layout; at 0 no slot is shown and no animation plays, but the claim still saves and
    /// closes.
    /// </summary>
    private int mDisplayCount;

    public override void Awake() {
        base.Awake();

        mDisplayCount = 0;
        // Registered here rather than in SetupScene so repeated setups of the same dialog do not
        // stack duplicate listeners.
        mClaimButton.onClick.AddListener(CollectItem);
    }

    public override void SetupScene() {
        base.SetupScene();

        int coins = StarChef.SCUserDetailsManager.Instance.GetInAppPurchasedCoins();
        int cash = StarChef.SCUserDetailsManager.Instance.GetInAppPurchasedCash();
        int goodies = StarChef.SCUserDetailsManager.Instance.GetInAppPurchasedGoodies();

        // Each label gets its config by key first, then its text is overwritten with the localized
        // string, so the assignment that follows is what ends up shown.
        SCTextConfigManager.Instance().ApplyTextToTextComponent(mHeaderName, "iap_claim_dlg_hdr", false, false, false);
        mHeaderName.text = CLocalizationManager.Instance().GetLocalizedStringForKey("IAP_CLAIM_DLG_HDR", string.Empty);

        SCTextConfigManager.Instance().ApplyTextToTextComponent(mDescription, "iap_claim_dlg_desc", false, false, false);
        mDescription.text = CLocalizationManager.Instance().GetLocalizedStringForKey("IAP_CLAIM_DLG_DESC", string.Empty);

        SCTextConfigManager.Instance().ApplyTextToTextComponent(mClaimText, "iap_claim_dlg_btn", false, false, false);
        mClaimText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("CLAIM", string.Empty);

        // Value labels are configured up front but stay hidden until a layout branch below reveals
        // them.
        SCTextConfigManager.Instance().ApplyTextToTextComponent(mValueText1, "iap_claim_dlg_val", true, false, false);
        mValueText1.gameObject.SetActive(false);

        SCTextConfigManager.Instance().ApplyTextToTextComponent(mValueText2, "iap_claim_dlg_val", true, false, false);
        mValueText2.gameObject.SetActive(false);

        SCTextConfigManager.Instance().ApplyTextToTextComponent(mValueText3, "iap_claim_dlg_val", true, false, false);
        mValueText3.gameObject.SetActive(false);

        SCTextConfigManager.Instance().ApplyTextToTextComponent(mValueText4, "iap_claim_dlg_val", true, false, false);
        mValueText4.gameObject.SetActive(false);

        SCTextConfigManager.Instance().ApplyTextToTextComponent(mValueText5, "iap_claim_dlg_val", true, false, false);
        mValueText5.gameObject.SetActive(false);

        // Every slot is hidden on each setup so a layout left from an earlier showing does not
        // remain visible next to the new one.
        mItem1.gameObject.SetActive(false);
        mItem2.gameObject.SetActive(false);
        mItem3.gameObject.SetActive(false);
        mItem4.gameObject.SetActive(false);
        mItem5.gameObject.SetActive(false);
        mRayGlow1.SetActive(false);
        mRayGlow2.SetActive(false);
        mRayGlow3.SetActive(false);
        mRayGlow4.SetActive(false);
        mRayGlow5.SetActive(false);
        // Re-enabled because CollectItem disables it on the previous claim.
        mClaimButton.interactable = true;
        // Reset before recounting; without it repeated setups would push the count past 3 and
        // match no branch, showing nothing.
        mDisplayCount = 0;

        if (coins > 0) {
            mDisplayCount ++;
        }

        if (cash > 0) {
            mDisplayCount ++;
        }

        if (goodies > 0) {
            mDisplayCount ++;
        }

        // All three present: coins in slot 1, cash in slot 2, goodies in slot 3.
        if (mDisplayCount == 3) {

            mItem1.gameObject.SetActive(true);
            UIUtilities.FillImage(mItem1, "assets/images/ui_graphics/gameplay_scene/coin_pack_0003.png", null, "gen_texture/", true);
            mItem2.gameObject.SetActive(true);
            UIUtilities.FillImage(mItem2, "assets/images/ui_graphics/gameplay_scene/cash_pack_0003.png", null, "gen_texture/", true);
            mItem3.gameObject.SetActive(true);
            UIUtilities.FillImage(mItem3, "assets/images/ui_graphics/gameplay_scene/goodies_pack_0003.png", null, "gen_texture/", true);
            mRayGlow1.gameObject.SetActive(true);
            mRayGlow2.gameObject.SetActive(true);
            mRayGlow3.gameObject.SetActive(true);
            mValueText1.gameObject.SetActive(true);
            mValueText2.gameObject.SetActive(true);
            mValueText3.gameObject.SetActive(true);
            // "n0" adds group separators and drops decimals, so 12500 coins shows as "+12,500" in
            // a culture that groups with commas.
            mValueText1.text = string.Format("+{0:n0}", coins);
            mValueText2.text = string.Format("+{0:n0}", cash);
            mValueText3.text = string.Format("+{0:n0}", goodies);

        } else if (mDisplayCount == 2) {

            // Two present: slots 4 and 5 are used. Cash takes slot 4 when present, otherwise
            // coins; goodies is only ever placed in slot 5. Example: coins 0, cash 50, goodies 3
            // gives slot 4 "+50" cash and slot 5 "+3" goodies.
            mItem4.gameObject.SetActive(true);
            mItem5.gameObject.SetActive(true);
            mRayGlow4.SetActive(true);
            mRayGlow5.SetActive(true);
            mValueText4.gameObject.SetActive(true);
            mValueText5.gameObject.SetActive(true);

            if (cash > 0 && coins > 0) {
                UIUtilities.FillImage(mItem4, "assets/images/ui_graphics/gameplay_scene/cash_pack_0003.png", null, "gen_texture/", true);
                UIUtilities.FillImage(mItem5, "assets/images/ui_graphics/gameplay_scene/coin_pack_0003.png", null, "gen_texture/", true);
                mValueText4.text = string.Format("+{0:n0}", cash);
                mValueText5.text = string.Format("+{0:n0}", coins);
            } else if (cash > 0 && goodies > 0) {
                UIUtilities.FillImage(mItem4, "assets/images/ui_graphics/gameplay_scene/cash_pack_0003.png", null, "gen_texture/", true);
                UIUtilities.FillImage(mItem5, "assets/images/ui_graphics/gameplay_scene/goodies_pack_0003.png", null, "gen_texture/", true);
                mValueText4.text = string.Format("+{0:n0}", cash);
                mValueText5.text = string.Format("+{0:n0}", goodies);
            } else if (coins > 0 && goodies > 0) {
                UIUtilities.FillImage(mItem4, "assets/images/ui_graphics/gameplay_scene/coin_pack_0003.png", null, "gen_texture/", true);
                UIUtilities.FillImage(mItem5, "assets/images/ui_graphics/gameplay_scene/goodies_pack_0003.png", null, "gen_texture/", true);
                mValueText4.text = string.Format("+{0:n0}", coins);
                mValueText5.text = string.Format("+{0:n0}", goodies);
            }

        } else if (mDisplayCount == 1) {
            // One present: the middle slot 2 is used. The final else is cash, since a count of 1
            // with neither coins nor goodies positive leaves only cash.
            mItem2.gameObject.SetActive(true);
            mRayGlow2.SetActive(true);
            mValueText2.gameObject.SetActive(true);
            if (coins > 0) {
                UIUtilities.FillImage(mItem2, "assets/images/ui_graphics/gameplay_scene/coin_pack_0003.png", null, "gen_texture/", true);
                mValueText2.text = string.Format("+{0:n0}", coins);
            } else if (goodies > 0) {
                UIUtilities.FillImage(mItem2, "assets/images/ui_graphics/gameplay_scene/goodies_pack_0003.png", null, "gen_texture/", true);
                mValueText2.text = string.Format("+{0:n0}", goodies);
            } else {
                UIUtilities.FillImage(mItem2, "assets/images/ui_graphics/gameplay_scene/cash_pack_0003.png", null, "gen_texture/", true);
                mValueText2.text = string.Format("+{0:n0}", cash);
            }
        }
    }

    public void CollectItem() {
        // Disabled before crediting so a further tap cannot run the credits again before the
        // dialog closes.
        mClaimButton.interactable = false;

        // Amounts are read before the credit calls below, and these local values are what the
        // animations receive.
        int coins = StarChef.SCUserDetailsManager.Instance.GetInAppPurchasedCoins();
        int cash = StarChef.SCUserDetailsManager.Instance.GetInAppPurchasedCash();
        int goodies = StarChef.SCUserDetailsManager.Instance.GetInAppPurchasedGoodies();

        StarChef.SCUserInterfaceScene theScene = StarChef.SCUserInterfaceManager.Instance().GetUserInterfaceScene();

        if (coins > 0) {
            SCUserDetailsManager.Instance.CreditInAppPurchasedCoins();
        }

        if (cash > 0) {
            SCUserDetailsManager.Instance.CreditInAppPurchasedCash();
        }

        if (goodies > 0) {
            SCUserDetailsManager.Instance.CreditInAppPurchasedGoodies();
        }

        // Saved once, after all credits have been applied.
        StarChef.SCUserStateManager.Instance.SaveUserStateForPlayer(false,false);

        // Origins mirror SetupScene: coins fly from slot 1 and cash from slot 2; the goodies
        // animation takes no position.
        if (mDisplayCount == 3) {
            Vector3 pos = mItem1.gameObject.transform.position;
            Vector3 pos2 = mItem2.gameObject.transform.position;

            theScene.ShowCoinsCollectingAnimation(pos, coins, null);
            theScene.ShowCashCollectingAnimation(pos2, cash);
            theScene.ShowGoodiesCollectionAnimation(goodies);

        } else if (mDisplayCount == 2) {

            // pos is slot 4 and pos2 is slot 5, matching where SetupScene placed each currency in
            // the two-item layout.
            Vector3 pos = mItem4.gameObject.transform.position;
            Vector3 pos2 = mItem5.gameObject.transform.position;

            if (cash > 0 && coins > 0) {
                theScene.ShowCashCollectingAnimation(pos, cash);
                theScene.ShowCoinsCollectingAnimation(pos2, coins, null);

            } else if (cash > 0 && goodies > 0) {
                // Cash sits in slot 4 in this layout, so it animates from pos; goodies again needs
                // no position.
                theScene.ShowGoodiesCollectionAnimation(goodies);
                theScene.ShowCashCollectingAnimation(pos, cash);

            } else if (coins > 0 && goodies > 0) {
                theScene.ShowCoinsCollectingAnimation(pos, coins, null);
                theScene.ShowGoodiesCollectionAnimation(goodies);

            }
        } else if (mDisplayCount == 1) {
    
            // The single item was placed in slot 2, so every currency in this branch animates from
            // there.
            Vector3 pos = mItem2.gameObject.transform.position;

            if (coins > 0) {
                theScene.ShowCoinsCollectingAnimation(pos, coins, null);
            } else if (goodies > 0) {
                theScene.ShowGoodiesCollectionAnimation(goodies);
            } else {
                theScene.ShowCashCollectingAnimation(pos, cash);
            }
        }

        // Closes right after the animations are started.
        CloseDialog();
    }
}
