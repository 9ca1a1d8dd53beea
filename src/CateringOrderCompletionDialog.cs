/*
 * Holds the event name and truck index set by SetupScene. These drive the banners and the title,
 * and later decide which vehicle gets parked. CloseDialog is overridden, so any close, not only
 * OK, parks the truck's vehicle before the base close runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    /// <summary>
    /// Shown when a truck's catering order is done. OK runs a level-up check, counts the order,
    /// sends the truck for its next order, drops the truck's info and parks its van.
    /// </summary>
    public class CateringOrderCompletionDialog : DialogScene
    {
        #region IBstar Methods


        public Text mTitleText;
        public Text mHeaderText;
        public Text mDescriptionText;
        public Text mOkText;
        public Image mLeftBannerImage;
        public Image mRightBannerImage;

        public Button mOkButton;
        /// <summary>
        /// Event name from SetupScene; it is also used as the header's localization key.
        /// </summary>
        string mEventName;
        /// <summary>
        /// Truck index 0, 1 or 2; it selects both the catering manager entry and the vehicle to
        /// park.
        /// </summary>
        int mTruckId;

        public override void Awake()
        {
            base.Awake();
            mTruckId = 0;
            mEventName = string.Empty;
        }


        // Use this for initialization
        void Start()
        {
            mOkButton.onClick.AddListener(OnOkButtonTapped);
        }

        #endregion

        #region Public Methods

        public void SetEventName(string inEventName, int inTruckId)
        {
            mEventName = inEventName;
            mTruckId = inTruckId;
        }

        public void SetupScene(string inEventName, int inTruckId)
        {
            SetEventName(inEventName, inTruckId);

            string bannerUri = "assets/images/ui_graphics/catering_scene/" + SCCateringOrderConfigManager.Instance.GetLeftBannerForEventName(mEventName);
            UIUtilities.FillImage(mLeftBannerImage, bannerUri, null, "gen_texture/");

            bannerUri = "assets/images/ui_graphics/catering_scene/" + SCCateringOrderConfigManager.Instance.GetRightBannerForEventName(mEventName);
            UIUtilities.FillImage(mRightBannerImage, bannerUri, null, "gen_texture/");

            SCTextConfigManager.Instance().ApplyTextToTextComponent(mHeaderText, "cat_comp_dlg_hdr");
            // The event name is used directly as the localization key for the header.
            mHeaderText.text = CLocalizationManager.Instance().GetLocalizedStringForKey(mEventName);

            SCTextConfigManager.Instance().ApplyTextToTextComponent(mDescriptionText, "cat_comp_dlg_desc");
            mDescriptionText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("CAT_COMP_DLG_DESC");

            SCTextConfigManager.Instance().ApplyTextToTextComponent(mOkText, "cat_comp_dlg_ok");
            mOkText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("CAT_COMP_DLG_OK");

            SCTextConfigManager.Instance().ApplyTextToTextComponent(mTitleText, "awesome_hdr");
        }

        /// <summary>
        /// Trucks 0, 1 and 2 map to vehicle entities 10107, 10113 and 10114. The first placed
        /// object of that entity is cast to SCVehicle and parked. Any other truck index, or a
        /// missing vehicle, skips parking but still closes.
        /// </summary>
        public override void CloseDialog()
        {
            if (mTruckId == 0)
            {
                List<SCGameObject> gmList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10107);
                if (gmList.Count > 0)
                {
                    SCVehicle vm = (SCVehicle)gmList[0];
                    if (vm != null)
                    {
                        vm.SetParkOn();
                    }
                }
            }
            else if (mTruckId == 1)
            {
                List<SCGameObject> gmList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10113);
                if (gmList.Count > 0)
                {
                    SCVehicle vm = (SCVehicle)gmList[0];
                    if (vm != null)
                    {
                        vm.SetParkOn();
                    }
                }
            }
            else if (mTruckId == 2)
            {
                List<SCGameObject> gmList = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(10114);
                if (gmList.Count > 0)
                {
                    SCVehicle vm = (SCVehicle)gmList[0];
                    if (vm != null)
                    {
                        vm.SetParkOn();
                    }
                }
            }
            base.CloseDialog();
        }

        /// <summary>
        /// Order matters here: the truck is sent for its next order before its stored info is
        /// removed, and only then is the dialog closed.
        /// </summary>
        public void RemoveTruckInfo()
        {
            SCCateringOrderManager.Instance.SendTruckToGetOrderForId(mTruckId);
            SCCateringOrderManager.Instance.RemoveTruckInfoForId(mTruckId);
            CloseDialog();
        }
        #endregion

        #region Event methods

        public void OnOkButtonTapped()
        {
            // The level-up check and the order count run before the truck's info is removed.
            SCUserDetailsManager.Instance.CheckForLevelUp();
            SCUserDetailsManager.Instance.IncrementCompletedCateringOrderCount();
            RemoveTruckInfo();
        }
        #endregion

    }
}
