/*
 * Shows the progress of a terrain plot under construction and offers to finish it at once for
 * cash. SetupScene stores the object id, sets the texts, wires the instant button and loads the
 * icon. Update then derives, every frame, the remaining seconds, the progress fill and the
 * instant-finish price, and closes the dialog when the time runs out. The instant button can
 * require a confirming second tap before any cash is spent.
 */
namespace StarChef
{
    using Neuron;
    using System;
    using UnityEngine;
    using UnityEngine.UI;

    public class TerrainConstructingScene : DialogScene
    {
        /// <summary>
        /// Recomputed every frame by Update, so the price used on tap falls as construction
        /// proceeds; it stays 0 until an Update finds a started construction.
        /// </summary>
        private uint mCashRequired;
        /// <summary>
        /// Set by the first tap when confirmation applies, cleared by the second, and reset in
        /// Awake.
        /// </summary>
        private bool mHasTappedOnce;
        public Text mConstructingText;
        public Text mInstantConstructText;
        public UnityEngine.UI.Button mInstantButton;
        public Image m_Icon;
        public Image mProgressElement;
        private int mSelectedTerrainObjectID;
        public Text mTimeRemainingText;

        public TerrainConstructingScene()
        {
            // Tapping outside this dialog closes it.
            base.CanCloseDialogForOutsideTap = true;
            this.mBGColor = CGeometry.CRectMake(0f, 0f, 0f, 0f);
        }

        public override void Awake()
        {
            base.Awake();
            this.mHasTappedOnce = false;
        }

        public void InstantConstructButtonTapped()
        {
            // The cash check repeats here because the single-tap path in
            // OnInstantConstructButtonTapped calls in without one.
            if (SCUserDetailsManager.Instance.GetCashCount() >= this.mCashRequired)
            {
                SCGameObject gameObjectFromId = SCGameObjectManager.Instance.GetGameObjectFromId((uint) this.mSelectedTerrainObjectID);
                string purchasePurpose = string.Empty;
                purchasePurpose = CUtilities.CStringWithFormat("TerrainPlot_%d", new object[] { gameObjectFromId.GetTerrainGroupID() });
                SCEventManager.Instance.SendInstantOptionUsedEvent(3, purchasePurpose, (int) this.mCashRequired);
                SCUserDetailsManager.Instance.SpendCash((int) this.mCashRequired, true);
                SCTerrainUnlockManager.Instance.ConstructTerrainInstantly(this.mSelectedTerrainObjectID);
                SCEventManager.Instance.SendCashSinksByLevelEvent(9, (int) this.mCashRequired);
                // Stops the looping hammer sound started when the plot was bought in
                // TerrainConstructScene.
                SCAudioManager.SC_STOP_SFX_REPEAT("cinder_block_sledge_hammer_impact_05_48k");
                SCAudioManager.SC_PLAY_SFX("sfx_instant_complete");
            }
            else
            {
                // Too little cash: the open UI dialogs are hidden and the cash store opens
                // instead.
                SCAudioManager.SC_PLAY_SFX("tap");
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().HideActiveUIDialogs();
                SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
            }
        }

        public void OnInstantConstructButtonTapped()
        {
            // Confirmation applies only when the player preference asks for it and the player can
            // pay; otherwise one tap goes straight through, which with too little cash opens the
            // store.
            if (PlayerPrefsManager.Instance().GetDoubleTapRequirementForPlayer() && SCUserDetailsManager.Instance.GetCashCount() >= this.mCashRequired)
            {
                if (this.mHasTappedOnce)
                {
                    this.mHasTappedOnce = false;
                    this.InstantConstructButtonTapped();
                }
                else
                {
                    this.mHasTappedOnce = true;
                    // The first tap only shows a TAP_TO_CONFIRM hint and a button animation;
                    // nothing is spent yet.
                    SCUtilities.ShowFlyingTextForObject(this.mInstantButton.gameObject, "TAP_TO_CONFIRM", false);
                    AnimationManager.Instance().LoadGuideAnimationForElement(this.mInstantButton.gameObject, "guide/button_resize_anim", true, null);
                }
            }
            else
            {
                this.InstantConstructButtonTapped();
            }
        }

        public void SetupScene(int inTerrainObjectID)
        {
            this.mSelectedTerrainObjectID = inTerrainObjectID;
            this.mBGColor = CGeometry.CRectMake(0f, 0f, 0f, 0f);
            SCTextConfigManager.Instance().ApplyTextToTextComponent(this.mConstructingText, "tcing_const", false, true, false);
            // Text is set after its config is applied; the button label stays the literal INSTANT
            // until Update writes the price over it.
            mConstructingText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("TERRAIN_CONSTRUCTING", string.Empty));
            mInstantConstructText.SetText("INSTANT");
            this.mInstantButton.onClick.AddListener(() => { this.OnInstantConstructButtonTapped(); });
            this.mProgressElement.fillAmount = 0f;
            UIUtilities.FillImage(this.m_Icon, "assets/images/ui_graphics/common/callout_maintenance.png",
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
            , "gen_texture/", true);
        }

        private void Update()
        {
            // The object is looked up every frame; nothing updates while it is missing or its
            // state start time is not positive.
            SCGameObject gameObjectFromId = SCGameObjectManager.Instance.GetGameObjectFromId((uint) this.mSelectedTerrainObjectID);
            if (gameObjectFromId != null)
            {
                double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
                string shortStringForTime = string.Empty;
                if (gameObjectFromId.GetObjectStateStartTime() > 0.0)
                {
                    int unlockConstructionTimeForTerrainPlot = SCTerrainPlotConfigManager.Instance().GetUnlockConstructionTimeForTerrainPlot(gameObjectFromId.GetTerrainGroupID());
                    // Remaining seconds are the configured time minus the elapsed time; e.g. a 600
                    // s build started at 1000, with the time now 1150, gives 600 - 150 = 450.
                    int inSeconds = unlockConstructionTimeForTerrainPlot - ((int) (currentTime - gameObjectFromId.GetObjectStateStartTime()));
                    shortStringForTime = SCUtilities.GetShortStringForTime(inSeconds);
                    // At zero or below, the hammer loop stops and the dialog closes; the text and
                    // progress are not updated on that frame.
                    if (inSeconds <= 0)
                    {
                        SCAudioManager.SC_STOP_SFX_REPEAT("cinder_block_sledge_hammer_impact_05_48k");
                        this.CloseDialog();
                    }
                    else
                    {
                        this.mTimeRemainingText.text = shortStringForTime;
                        // Elapsed fraction; with the numbers above, (600 - 450) / 600 = 0.25.
                        float progress = ((float) (unlockConstructionTimeForTerrainPlot - inSeconds)) / ((float) unlockConstructionTimeForTerrainPlot);
                        this.mProgressElement.fillAmount = progress;
                        // Price for the seconds left, then shown with group separators.
                        this.mCashRequired = SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint) inSeconds, SCTimeLinearType.eSCPurposeTerrainConstruction);
                        this.mInstantConstructText.text = string.Format("{0:n0}", this.mCashRequired);
                    }
                }
            }
        }
    }
}
