/*
 * Shows the dialog for buying construction of a locked terrain plot. SetupInfo takes a game object
 * id, uses its terrain group to pick a localized header and description, a cover picture and a
 * character picture, and shows the coin cost from the plot config. If the asset updater has the
 * cover as an available or downloadable asset, a download starts behind a loading background, and
 * a five-second fallback shows the normal background anyway. BuyButtonTapped compares coins with
 * the same cost: with enough coins it starts unlocking, spends the coins and closes, otherwise it
 * opens an out-of-currency dialog whose buy callback reruns the check.
 */
namespace StarChef
{
    using Neuron;
    using System;
    using System.IO;
    using UnityEngine;
    using UnityEngine.UI;

    public class TerrainConstructScene : DialogScene
    {
        public Image mBowImage;
        public Image mBG;
        public UnityEngine.UI.Button mBuyButton;
        public UnityEngine.UI.Text mCoinValue;
        public UnityEngine.UI.Button mCloseButton;
        public Image mCoverImage;
        public UnityEngine.UI.Text mDescription;
        public UnityEngine.UI.Text mHeader;
        /// <summary>
        /// Cover path chosen by SetupInfo, kept so the download callbacks load the same picture
        /// again once the download ends or times out.
        /// </summary>
        private string mImagePath;
        public Image mLockImage;
        /// <summary>
        /// Game object id from SetupInfo; while it is 0, its value before SetupInfo runs, the buy
        /// button does nothing.
        /// </summary>
        private uint mObjectID;
        public Image mCharacter;
        public Image mLoadingBG;

        public TerrainConstructScene()
        {
            this.mImagePath = string.Empty;
        }

        public void BuyButtonTapped()
        {
            SCAudioManager.SC_PLAY_SFX("tap");
            if (this.mObjectID > 0)
            {
                SCGameObject gameObjectFromId = SCGameObjectManager.Instance.GetGameObjectFromId(this.mObjectID);
                // Cost and group id both stay 0 when the id no longer resolves to a game object,
                // so the coin check below passes with a cost of 0 and only the events, the zero
                // spend and the close run.
                uint unlockCost = 0;
                if (gameObjectFromId != null)
                {
                    int terrainGroupID = gameObjectFromId.GetTerrainGroupID();
                    // The config returns an int; it is cast to uint for the coin comparison and
                    // the out-of-currency dialog, and back to int for spending and the events.
                    unlockCost = (uint) SCTerrainPlotConfigManager.Instance().GetUnlockConstructionCostForTerrainPlot(terrainGroupID);
                }
                int plotGroupID = 0;
                if (gameObjectFromId != null)
                {
                    plotGroupID = gameObjectFromId.GetTerrainGroupID();
                }
                if (SCUserDetailsManager.Instance.GetCoinsCount() >= unlockCost)
                {
                    string virtualItemId = string.Empty;
                    // The virtual item id formats the group id into the TerrainPlot_%d pattern, so
                    // it names the plot group rather than the game object; the same id goes to
                    // both purchase events.
                    virtualItemId = CUtilities.CStringWithFormat("TerrainPlot_%d", new object[] { plotGroupID });
                    SCEventManager.Instance.SendVirtualItemPurchaseEvent(virtualItemId, SCEventNames.VIRTUAL_CURRENCY_COINS, (int) unlockCost, 1);
                    SCEventManager.Instance.SendSimplePurchaseEvent(10, virtualItemId, -1);
                    if (gameObjectFromId != null)
                    {
                        // Unlocking is keyed by the object id, while the cost, events and item id
                        // use the group id.
                        SCTerrainUnlockManager.Instance.BeginTerrainUnlocking(gameObjectFromId.GetObjectID());
                    }
                    SCUserDetailsManager.Instance.SpendCoins((int) unlockCost);
                    SCHintSystemManager.Instance().ResetUnlockPlotHintCount();
                    SCEventManager.Instance.SendCoinSinksByLevelEvent(5, (int) unlockCost);
                    // The repeating hammer sound keeps playing after this dialog closes;
                    // TerrainConstructingScene stops it when construction ends or is finished
                    // instantly.
                    SCAudioManager.SC_PLAY_SFX_REPEAT("cinder_block_sledge_hammer_impact_05_48k");
                    // base.CloseDialog bypasses this class's override, so SceneHandler is not told
                    // about this dialog id on the purchase path.
                    base.CloseDialog();
                }
                else
                {
                    string purchasePurpose = string.Empty;
                    purchasePurpose = CUtilities.CStringWithFormat("TerrainPlot_%d", new object[] { plotGroupID });
                    // Records the purchase purpose together with the plot-unlock hint type before
                    // the out-of-currency dialog is shown.
                    SCEventManager.Instance.SetBypassGlobalVariables(purchasePurpose, SCHintType.PLOT_UNLOCK);
                    // The callback reruns BuyButtonTapped, which reads the coin count again: after
                    // a top-up the purchase goes through, and with too few coins still, this
                    // dialog is offered again.
                    SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowOutOfCurrencyDialog(SCCurrencyType.eSCCurrencyCoins, unlockCost, new CSelectorWithParam(this.OutOfCurrencyDialogBuyDelegate), null);
                }
            }
        }

        public override void CloseDialog()
        {
            // Tells SceneHandler that the terrain-construct dialog id is closing, then runs the
            // base close; the close button reaches this override, the purchase path does not.
            SceneHandler.Instance().CloseDialogScene((int)eDialogID.eDialogID_TerrainConstruct);
            base.CloseDialog();
        }

        public void FileDownloadDidComplete()
        {
            // Loads the cover again from mImagePath now that the download has finished, then swaps
            // the loading background for the normal one.
            this.LoadCoverImage(this.mImagePath);
            this.mLoadingBG.gameObject.SetActive(false);
            this.mBG.gameObject.SetActive(true);
            // Cancels the five-second fallback scheduled in SetupInfo so it does not also run
            // FileDownloadDidFail after a successful download.
            LeanTween.cancel(base.gameObject);
        }

        public void FileDownloadDidFail()
        {
            // Also the target of the five-second timeout; it leaves tweens alone, so running it
            // twice, once from the timeout and once from a real failure, only repeats the same
            // steps.
            this.LoadCoverImage(this.mImagePath);
            this.mLoadingBG.gameObject.SetActive(false);
            this.mBG.gameObject.SetActive(true);
        }

        /// <summary>
        /// Empty; it only fills the start-callback slot passed to DownloadAsset and
        /// RemoveDownloadSelectors.
        /// </summary>
        public void FileDownloadDidStart()
        {
        }

        public void LoadCoverImage(string inImagePath)
        {
            // The callback records each loaded texture's name in the inherited mLoadedTextureNames
            // once, skipping null textures and names already present; covers are looked up under
            // the gen_texture/TerrainConstructScene/ prefix with the last flag false, unlike the
            // character picture.
            UIUtilities.FillImage(this.mCoverImage, inImagePath,
                (texObj) =>
                {
                    if (this.mLoadedTextureNames != null && texObj != null)
                    {
                        if (!this.mLoadedTextureNames.Contains(texObj.name))
                        {
                            this.mLoadedTextureNames.Add(texObj.name);
                        }
                    }
                    return;
                }
            , "gen_texture/TerrainConstructScene/", false);
        }

        public override void OnDestroy()
        {
            // Cancels the timeout tween first so it cannot call FileDownloadDidFail on a destroyed
            // scene, then unregisters the three download callbacks before the base teardown.
            LeanTween.cancel(base.gameObject);
            SCAssetUpdater.Instance().RemoveDownloadSelectors(new CSelector(this.FileDownloadDidStart), new CSelector(this.FileDownloadDidComplete), new CSelector(this.FileDownloadDidFail));
            base.OnDestroy();
        }

        public void OutOfCurrencyDialogBuyDelegate(object inObject)
        {
            // The passed object is ignored; the purchase attempt simply repeats with a fresh coin
            // count.
            this.BuyButtonTapped();
        }

        public void SetupInfo(uint inObjectID, CPoint inTilePosition)
        {
            string headerText = string.Empty;
            string descriptionText = string.Empty;
            // Cleared first; the coin text is set again at the end of this method on every path.
            this.mCoinValue.text = string.Empty;
            this.mObjectID = inObjectID;
            // The lock is hidden and the bow and buy button shown whatever the object is, so even
            // an unknown id shows the buy button.
            this.mLockImage.gameObject.SetActive(false);
            this.mBowImage.gameObject.SetActive(true);
            this.mBuyButton.gameObject.SetActive(true);
            // Text configs are applied here, before the texts themselves are assigned at the end
            // of the method; only the header and coin value differ in their trailing flags.
            SCTextConfigManager.Instance().ApplyTextToTextComponent(this.mHeader, "tc_header", false, true, false);
            SCTextConfigManager.Instance().ApplyTextToTextComponent(this.mDescription, "tc_const", false, false, false);
            SCTextConfigManager.Instance().ApplyTextToTextComponent(this.mCoinValue, "tc_coin", true, false, false);
            // Buy routes to BuyButtonTapped and close to this class's CloseDialog override.
            this.mBuyButton.onClick.AddListener(() => { this.BuyButtonTapped(); });
            this.mCloseButton.onClick.AddListener(() => { CloseDialog(); });
            this.mCoverImage.preserveAspect = true;
            // With a vertical fill, origin 1 is the top edge, so a fill amount of 0.99 keeps the
            // picture anchored at the top and trims the last hundredth off the bottom.
            this.mCoverImage.type = Image.Type.Filled;
            this.mCoverImage.fillMethod = Image.FillMethod.Vertical;
            this.mCoverImage.fillAmount = 0.99f;
            this.mCoverImage.fillOrigin = 1;
            // Stays 0 when the object is missing, so the coin text then reads 0.
            int plotCost = 0;
            SCGameObject gameObjectFromId = SCGameObjectManager.Instance.GetGameObjectFromId(this.mObjectID);
            if (gameObjectFromId != null)
            {
                int terrainGroupID = gameObjectFromId.GetTerrainGroupID();
                plotCost = SCTerrainPlotConfigManager.Instance().GetUnlockConstructionCostForTerrainPlot(terrainGroupID);
                string inCoverImageName = string.Empty;
                string inCharacterImageName = string.Empty;
                // Maps the terrain group id to a header key, a description key, a cover picture
                // and a character picture; each key is localized right away.
                switch (terrainGroupID)
                {
                    
                    case 1:
                        {
                            headerText = CLocalizationManager.Instance().GetLocalizedStringForKey("WINE_COUNTER", string.Empty);
                            descriptionText = CLocalizationManager.Instance().GetLocalizedStringForKey("WINE_COUNTER_CNSTRCT", string.Empty);
                            inCoverImageName = "assets/images/ui_graphics/common/buy_wine_counter.png";
                            inCharacterImageName = "assets/images/ui_graphics/tutorials/m_mascot.png";
                            break;
                        }
                    case 4:
                        {
                            headerText = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_REST_01", string.Empty);
                            descriptionText = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_REST_01_CNSTRCT", string.Empty);
                            inCoverImageName = "assets/images/ui_graphics/common/buy_restaurant_01.png";
                            inCharacterImageName = "assets/images/ui_graphics/tutorials/m_mascot.png";
                            break;
                        }
                    case 5:
                        {
                            headerText = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_REST_KITCH_01", string.Empty);
                            descriptionText = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_REST_KITCH_01_CNSTRCT", string.Empty);
                            inCoverImageName = "assets/images/ui_graphics/common/buy_restaurant_kitchen_01.png";
                            inCharacterImageName = "assets/images/ui_graphics/tutorials/m_mascot.png";
                            break;
                        }
                    case 7:
                        {
                            headerText = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_REST_02", string.Empty);
                            descriptionText = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_REST_02_CNSTRCT", string.Empty);
                            inCoverImageName = "assets/images/ui_graphics/common/buy_restaurant_02.png";
                            inCharacterImageName = "assets/images/ui_graphics/tutorials/m_mascot.png";
                            break;
                        }

                    case 9:
                        {
                            headerText = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_KITCH_01", string.Empty);
                            descriptionText = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_KITCH_01_CNSTRCT", string.Empty);
                            inCoverImageName = "assets/images/ui_graphics/common/buy_kitchen_01.png";
                            inCharacterImageName = "assets/images/ui_graphics/tutorials/french_chef.png";
                            break;
                        }
                    case 10:
                        {
                            headerText = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_BACKYARD_01", string.Empty);
                            descriptionText = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_BACKYARD_01_CNSTRCT", string.Empty);
                            inCoverImageName = "assets/images/ui_graphics/common/buy_backyard_01.png";
                            inCharacterImageName = "assets/images/ui_graphics/tutorials/gardener.png";
                            break;
                        }
                    case 11:
                        {
                            headerText = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_BACKYARD_02", string.Empty);
                            descriptionText = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_BACKYARD_02_CNSTRCT", string.Empty);
                            inCoverImageName = "assets/images/ui_graphics/common/buy_backyard_02.png";
                            inCharacterImageName= "assets/images/ui_graphics/tutorials/gardener.png";
                            break;
                        }
                    case 12:
                        {
                            headerText = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_KITCH_02", string.Empty);
                            descriptionText = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_KITCH_02_CNSTRCT", string.Empty);
                            inCoverImageName = "assets/images/ui_graphics/common/buy_kitchen_02.png";
                            inCharacterImageName = "assets/images/ui_graphics/tutorials/french_chef.png";
                            break;
                        }

                    case 13:
                        {
                            headerText = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_REST_KITCH_02", string.Empty);
                            descriptionText = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_REST_KITCH_02_CNSTRCT", string.Empty);
                            inCoverImageName = "assets/images/ui_graphics/common/buy_restaurant_kitchen_02.png";
                            inCharacterImageName = "assets/images/ui_graphics/tutorials/m_mascot.png";
                            break;
                        }
                    case 17:
                        {
                            headerText = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_KITCH_03", string.Empty);
                            descriptionText = CLocalizationManager.Instance().GetLocalizedStringForKey("PLOT_KITCH_03_CNSTRCT", string.Empty);
                            inCoverImageName = "assets/images/ui_graphics/common/buy_kitchen_03.png";
                            inCharacterImageName = "assets/images/ui_graphics/tutorials/french_chef.png";
                            break;
                        }
                    
                    case 18:
                        {
                            headerText = CLocalizationManager.Instance().GetLocalizedStringForKey("PARKING_LOT", string.Empty);
                            descriptionText = CLocalizationManager.Instance().GetLocalizedStringForKey("PARKING_LOT_CNSTRCT", string.Empty);
                            inCoverImageName = "assets/images/ui_graphics/common/buy_car_parking.png";
                            inCharacterImageName= "assets/images/ui_graphics/tutorials/m_mascot.png";
                            break;
                        }
                    case 20:
                        {
                            headerText = CLocalizationManager.Instance().GetLocalizedStringForKey("GARDEN_RESTAURANT", string.Empty);
                            descriptionText = CLocalizationManager.Instance().GetLocalizedStringForKey("GARDEN_RESTAURANT_CNSTRCT", string.Empty);
                            inCoverImageName = "assets/images/ui_graphics/common/buy_garden_restaurant_01.png";
                            inCharacterImageName= "assets/images/ui_graphics/tutorials/m_mascot.png";
                            break;
                        }
                    case 21:
                        {
                            headerText = CLocalizationManager.Instance().GetLocalizedStringForKey("POOL_PARTY", string.Empty);
                            descriptionText = CLocalizationManager.Instance().GetLocalizedStringForKey("POOL_PARTY_CNSTRCT", string.Empty);
                            inCoverImageName = "assets/images/ui_graphics/common/buy_poolparty.png";
                            inCharacterImageName= "assets/images/ui_graphics/tutorials/f_kathy.png";
                            break;
                        }
                    
                    case 33:
                        {
                            headerText = CLocalizationManager.Instance().GetLocalizedStringForKey("NEW_CATER_PLOT", string.Empty);
                            descriptionText = CLocalizationManager.Instance().GetLocalizedStringForKey("NEW_CATER_PLOT_CNSTRCT", string.Empty);
                            inCoverImageName = "assets/images/ui_graphics/common/buy_catering_truck_01.png";
                            inCharacterImageName= "assets/images/ui_graphics/tutorials/f_kathy.png";
                            break;
                        }
                    case 34:
                        {
                            headerText = CLocalizationManager.Instance().GetLocalizedStringForKey("NEW_CATER_PLOT_02", string.Empty);
                            descriptionText = CLocalizationManager.Instance().GetLocalizedStringForKey("NEW_CATER_PLOT_02_CNSTRCT", string.Empty);
                            inCoverImageName = "assets/images/ui_graphics/common/buy_catering_truck_02.png";
                            inCharacterImageName= "assets/images/ui_graphics/tutorials/f_kathy.png";
                            break;
                        }
                    case 35:
                        {
                            headerText = CLocalizationManager.Instance().GetLocalizedStringForKey("CHARITY_BOX_CS", string.Empty);
                            descriptionText = CLocalizationManager.Instance().GetLocalizedStringForKey("CHARITY_BOX_CS_CNSTRCT", string.Empty);
                            inCoverImageName = "assets/images/ui_graphics/common/buy_community_truck.png";
                            inCharacterImageName= "assets/images/ui_graphics/tutorials/f_kathy.png";
                            break;
                        }
                    // Unlisted groups get a generic header, the first restaurant cover and no
                    // description, so descriptionText stays empty and the text from the tc_const
                    // config remains in mDescription.
                    default:
                        {
                            headerText = CLocalizationManager.Instance().GetLocalizedStringForKey("NEW_PLOT", string.Empty);
                            inCoverImageName = "assets/images/ui_graphics/common/buy_restaurant_01.png";
                            inCharacterImageName= "assets/images/ui_graphics/tutorials/m_mascot.png";
                            break;
                        }
                }
                // Stored before loading so the download callbacks load this same path again.
                this.mImagePath = inCoverImageName;
                // Loads at once with whatever is on hand; the download logic below may load it
                // again.
                this.LoadCoverImage(this.mImagePath);

                // The content name is the file name without folder or extension, e.g.
                // assets/images/ui_graphics/common/buy_kitchen_02.png gives buy_kitchen_02.
                string inContentName = Path.GetFileNameWithoutExtension(this.mImagePath);
                string currentCoverName = string.Empty;
                CAssetInfo availableAssetInfoWithContentName = SCAssetUpdater.Instance().GetAvailableAssetInfoWithContentName(inContentName);
                if (mCoverImage.sprite != null)
                {
                    currentCoverName = Path.GetFileNameWithoutExtension(mCoverImage.sprite.name);
                }

                // Downloadable assets are searched only when no available asset exists and the
                // current sprite's name does not contain the content name; with no sprite,
                // currentCoverName is empty and never contains a non-empty name, so that case
                // searches.
                if ((availableAssetInfoWithContentName == null) && !currentCoverName.Contains(inContentName))
                {
                    availableAssetInfoWithContentName = SCAssetUpdater.Instance().GetDownloadableAssetInfoWithContentName(inContentName);
                }
                // Either kind of asset info starts a download: the loading background shows, the
                // normal one hides, and a five-second delayed call on this game object runs
                // FileDownloadDidFail, so the loading background is replaced after at most five
                // seconds.
                if (availableAssetInfoWithContentName != null)
                {
                    SCAssetUpdater.Instance().DownloadAsset(availableAssetInfoWithContentName, new CSelector(this.FileDownloadDidStart), new CSelector(this.FileDownloadDidComplete), new CSelector(this.FileDownloadDidFail));
                    this.mLoadingBG.gameObject.SetActive(true);
                    this.mBG.gameObject.SetActive(false);
                    LeanTween.delayedCall(base.gameObject, 5f, () =>
                    {
                        FileDownloadDidFail();
                    });
                }
                else
                {
                    // Nothing to fetch, so the normal background shows straight away.
                    this.mLoadingBG.gameObject.SetActive(false);
                    this.mBG.gameObject.SetActive(true);
                }

                // mCharacter may be unassigned; the character picture uses the gen_texture/
                // prefix, its last flag true and no callback, so its texture name is not added to
                // mLoadedTextureNames.
                if (this.mCharacter != null)
                {
                    UIUtilities.FillImage(this.mCharacter, inCharacterImageName, null, "gen_texture/", true);
                    this.mCharacter.preserveAspect = true;
                }
            }
            // Set last, after the text configs above have been applied to these components.
            // headerText and descriptionText are already localized; a text that is no key stays as it is.
            this.mHeader.text = CLocalizationManager.Instance().GetLocalizedStringForKey(headerText, headerText);
            // Replaces the description only when a case set one; the default case leaves the
            // configured text.
            if (!string.IsNullOrEmpty(descriptionText))
            {
                this.mDescription.text = CLocalizationManager.Instance().GetLocalizedStringForKey(descriptionText, descriptionText);
            }
            // n0 formats with group separators and no decimals in the current culture, e.g. 12500
            // becomes 12,500 in an English culture.
            this.mCoinValue.text = $"{plotCost:n0}";
        }
    }
}
