using System;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    /// <summary>
    /// Scene for the help dialog in the game scene flow.
    /// </summary>
    public class HelpDialogOne : DialogScene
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
        /// Game object containing the Order Wheel Help Description.
        /// </summary>
        public Text mOrderWheelHelpDesc;

        /// <summary>
        /// Game object containing the appliance Help Description.
        /// </summary>
        public Text mApplianceHelpDesc;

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
        /// Game object containing the Close button.
        /// </summary>
        public Button mCloseButton;
        
        /// <summary>
        /// The close handler is wired in code. A missing close button is tolerated.
        /// </summary>
        private void Start()
        {
            if (mCloseButton != null)
            {
                // Clears listeners added from script, so OnCloseButtonTapped is registered once.
                // Listeners set in the Inspector are not removed by this call.
                mCloseButton.onClick.RemoveAllListeners ();
                mCloseButton.onClick.AddListener (OnCloseButtonTapped);
            }
        }
        
        /// <summary>
        /// Setups the scene.
        /// </summary>
        public override void SetupScene()
        {
            // The base setup runs before any labels are styled or filled.
            base.SetupScene();
            // Each index label gets the help_index_no style before its number is written. This
            // dialog numbers its steps 1 to 5.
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

            // The five steps use description keys 1, 2, 5, 6 and 7. Keys 3 and 4 (soil and seed)
            // appear only in HelpDialogTwo, so the visible numbering stays 1 to 5 while the keys
            // skip.
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mOrderWheelHelpDesc, "help_description");
            mOrderWheelHelpDesc.text = CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_DESCRIPTION_1", string.Empty);
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mApplianceHelpDesc, "help_description");
            mApplianceHelpDesc.text = CLocalizationManager.Instance().GetLocalizedStringForKey("HELP_DESCRIPTION_2", string.Empty);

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
            // Shows the help button again before the dialog closes.
            SCUserInterfaceManager.Instance ().GetUserInterfaceScene ().ShowHelpButton (true,true);
            // Calls the base close directly, with no extra close step of its own.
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
