using System;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    /// <summary>
    /// Scene for the help dialog in the game scene flow.
    /// </summary>
    public class HelpDialogTwo : DialogScene
    {
        /// <summary>
        /// Game object containing the Header Text.
        /// </summary>
        public Text mHeader;

        /// <summary>
        /// Game object containing the Index Text 1.
        /// </summary>
        public Text mIndexText1;

        /// <summary>
        /// Game object containing the Index Text 2.
        /// </summary>
        public Text mIndexText2;

        /// <summary>
        /// Game object containing the Index Text 3.
        /// </summary>
        public Text mIndexText3;

        /// <summary>
        /// Game object containing the Index Text 4.
        /// </summary>
        public Text mIndexText4;
        
        /// <summary>
        /// Game object containing the Index Text 5.
        /// </summary>
        public Text mIndexText5;

        /// <summary>
        /// Game object containing the Index Text 6.
        /// </summary>
        public Text mIndexText6;

        /// <summary>
        /// Game object containing the Index Text 7.
        /// </summary>
        public Text mIndexText7;

        /// <summary>
        /// Game object containing the Order Wheel Help Description.
        /// </summary>
        public Text mOrderWheelHelpDesc;

        /// <summary>
        /// Game object containing the appliance Help Description.
        /// </summary>
        public Text mApplicanceHelpDesc;

        /// <summary>
        /// Game object containing the soil Help Description.
        /// </summary>
        public Text mSoilHelpDesc;

        /// <summary>
        /// Game object containing the seed Help Description.
        /// </summary>
        public Text mSeedHelpDesc;

        /// <summary>
        /// Game object containing the store Help Description.
        /// </summary>
        public Text mStoreHelpDesc;

        /// <summary>
        /// Game object containing the cook Help Description.
        /// </summary>
        public Text mCookHelpDesc;

        /// <summary>
        /// Game object containing the serve Help Description.
        /// </summary>
        public Text mServeHelpDesc;

        /// <summary>
        /// Game object containing the cook button Text.
        /// </summary>
        public Text mCookText;

        /// <summary>
        /// Game object containing the close button.
        /// </summary>
        public Button mCloseButton;
        
        /// <summary>
        /// The handler is added without clearing the button's existing listeners, unlike
        /// HelpDialogOne, so listeners already on the button stay. A missing close button is
        /// tolerated.
        /// </summary>
        private void Start()
        {
            if (mCloseButton != null)
            {
                mCloseButton.onClick.AddListener (OnCloseButtonTapped);
            }
        }
        
        /// <summary>
        /// Setups the scene.
        /// </summary>
        public override void SetupScene()
        {
            // The base setup runs first. This dialog shows seven numbered steps.
            base.SetupScene();
            // Each index label gets the help_index_no style before its number is written, numbered
            // 1 to 7.
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mIndexText1, "help_index_no");
            mIndexText1.text = "1";
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mIndexText2, "help_index_no");
            mIndexText2.text = "2";
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mIndexText3, "help_index_no");
            mIndexText3.text = "3";
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mIndexText4, "help_index_no");
            mIndexText4.text = "4";
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mIndexText5, "help_index_no");
            mIndexText5.text = "5";
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mIndexText6, "help_index_no");
            mIndexText6.text = "6";
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mIndexText7, "help_index_no");
            mIndexText7.text = "7";
            // Descriptions use keys 1 to 7 in order, so each step's number matches its key. Soil
            // (3) and seed (4) appear only in this dialog.
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mOrderWheelHelpDesc, "help_description");
            mOrderWheelHelpDesc.text = CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_DESCRIPTION_1", string.Empty);
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mApplicanceHelpDesc, "help_description");
            mApplicanceHelpDesc.text = CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_DESCRIPTION_2", string.Empty);
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mSoilHelpDesc, "help_description");
            mSoilHelpDesc.text = CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_DESCRIPTION_3", string.Empty);
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mSeedHelpDesc, "help_description");
            mSeedHelpDesc.text = CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_DESCRIPTION_4", string.Empty);
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mStoreHelpDesc, "help_description");
            mStoreHelpDesc.text = CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_DESCRIPTION_5", string.Empty);
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mCookHelpDesc, "help_description");
            mCookHelpDesc.text = CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_DESCRIPTION_6", string.Empty);
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mServeHelpDesc, "help_description");
            mServeHelpDesc.text = CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_DESCRIPTION_7", string.Empty);

            // These two labels are only styled here. Their text is not set in this method.
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mCookText, "rec_scene_cook");
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mHeader, "need_help_hdr");
        }

        /// <summary>
        /// Method called when close button is tapped.
        /// </summary>
        public void OnCloseButtonTapped()
        {
            // Shows the help button again before closing through the base close, as HelpDialogOne
            // does.
            SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowHelpButton(true, true);
            base.CloseDialog();
        }

        /// <summary>
        /// However the page closes (its close button or the back key), the HUD's help button is back.
        /// </summary>
        public override void DialogHideComplete(Neuron.CAnimation canimation = null)
        {
            base.DialogHideComplete(canimation);
            SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowHelpButton(true, true);
        }
    }
}
