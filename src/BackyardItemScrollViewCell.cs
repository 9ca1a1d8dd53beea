/*
 * Drives one item cell in a Unity scroll list. It holds references to the item's buttons, images
 * and texts, and on Awake hides the max-limit marker and sets the localized new-item label. It
 * also stores the item's list index, so that a buy click reports this cell and that index to the
 * delegate it gets from SelectableView.
 */
using UnityEngine.UI;
using UnityEngine;

namespace StarChef
{
    public class BackyardItemScrollViewCell : SelectableView
    {
        public Button mItemBgButton;
        public Button mItemBgSpecialButton;
        public GameObject mItemElements;
        public GameObject mItemGoodiesImage;
        public Image mItemImage;
        public GameObject mItemCoinImage;
        public Button mItemBuy;
        public Text mItemName;
        public Text mItemSoilLimit;
        public Text mItemSoilMaxLimit;
        public Text mItemGoodiesCount;
        public Text mItemBuyText;
        public Text mItemCoinsCount;
        public GameObject mItemNewIcon;
        public Text mItemUnlock;
        public Text mItemCount;
        public GameObject mCountHolder;
        public GameObject mItemSteamTable;
        public Text mItemCountCenter;
        public GameObject mItemSteamTableCenter;
        public GameObject mCountHolderCenter;
        public GameObject mMaxLimitRecahed;
        /// <summary>
        /// Public flag that nothing in this class reads or sets.
        /// </summary>
        public bool mIsShowingMaxLimitText;
        private int mItemIndex;

        public BackyardItemScrollViewCell()
        {
        }

        public new void Awake()
        {
            mMaxLimitRecahed.SetActive(false);
            // The NEW icon's object must carry a Text component, or this line throws a
            // NullReferenceException.
            mItemNewIcon.GetComponent<Text>().text = CLocalizationManager.Instance().GetLocalizedStringForKey("NEW", string.Empty);
        }

        public int GetItemIndex()
        {
            return mItemIndex;
        }

        /// <summary>
        /// Call this before any buy click: until then the index stays 0.
        /// </summary>
        public void SetItemIndex(int inIndex)
        {
            mItemIndex = inIndex;
        }

        public void OnBuyButtonClick()
        {
            // Hands the delegate both the cell and the stored index.
            mDelegate.SelectedObject(this, mItemIndex);
        }
    }
}
