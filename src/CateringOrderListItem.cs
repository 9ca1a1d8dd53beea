/*
 * One row of a truck's order list. It shows the recipe's filled-container count out of 3, a tick
 * when all 3 are filled, and a help icon while help requests are pending. There are two panels,
 * normal and pressed, and UpdateItem activates the one matching the selection and updates only
 * that panel's children. Setup stores the row index, the truck and the selection, then draws once.
 * UpdateItemWithSelection redraws after the selection changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    public class CateringOrderListItem : ListItem
    {
        #region Private member variables

        int mItemId;
        int mTruckId;
        bool mIsSelectedIndex;

        #endregion

        #region Public Methods

        public Button mOrderPanel;
        public GameObject mHelpIcon;
        public Text mFillCount;
        public Image mRecipeImage;
        public GameObject mTick;
        public Button mOrderPanelPress;
        public GameObject mHelpIconPress;
        public Text mFillCountPress;
        public Image mRecipeImagePress;
        public GameObject mTickPress;

        public int ItemId
        {
            get { return mItemId; }
            set { mItemId = value; }
        }

        #endregion

        #region Monobehaviour methods

        /// <summary>
        /// Paired with OnDisable, so enabling the row again does not stack a second listener.
        /// </summary>
        void OnEnable()
        {
            mOrderPanel.onClick.AddListener(OnItemTapped);
        }

        void OnDisable()
        {
            mOrderPanel.onClick.RemoveListener(OnItemTapped);
        }
        #endregion

        #region Utility methods
        public void Setup(int inIndex, int inTruckId, bool inIsSelectedIndex)
        {
            mItemIndex = inIndex;
            mTruckId = inTruckId;
            mIsSelectedIndex = inIsSelectedIndex;

            SCTextConfigManager.Instance().ApplyTextToTextComponent(mFillCount, "cat_fill_cnt", true);
            SCTextConfigManager.Instance().ApplyTextToTextComponent(mFillCountPress, "cat_fill_cnt", true);

            UpdateItem();
        }

        public void UpdateItem()
        {
            GameObject targetObj = null;
            // Only one panel is active: the pressed panel for the selected row, the normal panel
            // otherwise.
            if (mIsSelectedIndex)
            {
                mOrderPanel.gameObject.SetActive(false);
                targetObj = mOrderPanelPress.gameObject;
            }
            else
            {
                mOrderPanelPress.gameObject.SetActive(false);
                targetObj = mOrderPanel.gameObject;
            }
            targetObj.SetActive(true);

            
            Image recipeImage = null;
            Text fillCountText = null;
            GameObject tickImageObj = null;
            GameObject helpIconObj = null;
            if (mIsSelectedIndex)
            {
                recipeImage = mRecipeImagePress;
                fillCountText = mFillCountPress;
                tickImageObj = mTickPress;
                helpIconObj = mHelpIconPress;
            }
            else
            {
                recipeImage = mRecipeImage;
                fillCountText = mFillCount;
                tickImageObj = mTick;
                helpIconObj = mHelpIcon;
            }

            helpIconObj.SetActive(false);
            // The row index picks which recipe of the truck's order this row shows.
            int recipeId = SCCateringOrderManager.Instance.GetRecipeIdAtIndexForTruck(mTruckId, mItemIndex);
            int currentState = (int)SCUserSceneManager.Instance().GetCurrentUserScene();
            // Help is only checked in the cook scene. For container slots 0 to 2, the icon shows
            // if any slot has a help request that is neither served nor received, provided that
            // slot is not already filled. For example, a pending request on slot 1 while only slot
            // 0 is filled shows the icon.
            if (currentState == (int)eSceneType.CookGyroScene)
            {
                List<int> containerIndex = SCCateringOrderManager.Instance.GetFilledContainerIndexListForTruckIdAndRecipeId(mTruckId, recipeId);

                for (int i = 0; i < 3; i++)
                {
                    SCHelpRequest helpObj = SCHelpRequestManager.Instance.GetHelpRequestFor((uint)mTruckId, i, recipeId);
                    if (helpObj != null && helpObj.mRequestState != SCHelpRequestState.eSCHelpRequestStateServed
                        && helpObj.mRequestState != SCHelpRequestState.eSCHelpRequestStateReceived
                        && !containerIndex.Contains(i))
                    {
                        helpIconObj.SetActive(true);
                        break;
                    }
                }
            }
            //Change based on complete count
            int filledContainerCount = SCCateringOrderManager.Instance.GetFilledContainerCountForTruckIdAndRecipeId(mTruckId, recipeId);
            // The count is always shown against 3 containers, for example 2/3. The text is hidden
            // outside the StarChefPro scene.
            fillCountText.text = string.Format("{0}/{1}", filledContainerCount, 3);
            if ((currentState != (int)eSceneType.StarChefProScene))
            {
                fillCountText.gameObject.SetActive(false);
            }
            
            // The tick shows only when 3 of 3 containers are filled.
            tickImageObj.SetActive(true);
            if (filledContainerCount != 3)
            {
                tickImageObj.SetActive(false);
            }
        }

        public void UpdateItemWithSelection(bool inIsSeleted)
        {
            mIsSelectedIndex = inIsSeleted;
            UpdateItem();
        }

        #endregion

    }
}
