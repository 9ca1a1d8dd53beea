/*
 * Represents one entry of a scrollable social grid and forwards player info calls to the
 * PlayerInfoLoader on its profile image. The static UpdateSocialPanels works out which grid
 * columns of a horizontally scrolled ScrollRect are in view. Items in those columns load full
 * player info, while the rest load only default info and send no requests. m_Index.y holds the
 * item's column for that test.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
    public class SocialPanelItem : ListItem
    {
        public Vector2              m_Index;
        public int                  m_InfoIndex;
        public SCFriendInfo         m_FriendInfo;
        public SCFriendRequestAndGiftInfo  m_FriendRequestAndGiftInfo;
        public LTDescr              mTweenId;
        public GameObject           mRotatingItem;
        public GameObject           mSceneObj;
        public Image                mProfilePane;
        public Image                mProfileImage;
        public Image                mStar;
        public Image                mLevelPanel;
        public Image                mNewImage;
        public Image                mDoneImage;
        public Image                mGiftImage;
        public Image                mHelpRequestBg;
        public Button               mPanelControl;
        public Button               mSendGiftControl;
        public Text                 mHelpStatusBtnText;
        public Image                mGiftStatusIcon;
        public Button               mCollectGiftControl;
        public GameObject           mCollectGiftControlPanel;
        public Image                mCollectGiftControlRecipeOrIngredientItem;
        public GameObject           mCollectGiftControlCashItem;
        public GameObject           mCollectGiftControlCoinItem;
        public GameObject           mCollectGiftControlGoodyItem;
        public GameObject           mCollectGiftControlChefHatItem;
        public GameObject           mCollectGiftControlThankIcon;
        public GameObject           mCollectGiftControlRibbonIcon;
        public GameObject           mCollectGiftControlItemCountBg;
        public Text                 mCollectGiftControlItemCountText;
        public Text                 mProfileName;
        public Text                 mProfileRank;
        public Text                 mProfileLevel;
        public GameObject           mHelpIconHolder;
        public GameObject           mHelpIcon;

        public GameObject           mNativeAdIcon;
        public Text                 mAdSponsoredText;
        public GameObject           mRecentAdmirerNamePos;

        public void SetPlayerInfo(string inUniqueId, string inFBId, string inGCId, string inRestaurantName)
        {
            // Does nothing when the profile image has no PlayerInfoLoader; the same holds for
            // LoadPlayerInfo and SetDefaultInfo.
            PlayerInfoLoader _Setter = mProfileImage.GetComponent<PlayerInfoLoader>();
            if (_Setter != null)
            {
                _Setter.SetPlayerInfo(inUniqueId, inFBId, inGCId, inRestaurantName);
            }
        }

        public void LoadPlayerInfo(bool inLoadFBInfo, bool inLoadGCInfo, bool inLoadDefaultInfo, bool inLoadImmediately, bool inShouldRequestInfos)
        {
            PlayerInfoLoader _Setter = mProfileImage.GetComponent<PlayerInfoLoader>();
            if (_Setter != null)
            {
                _Setter.LoadPlayerInfo(inLoadFBInfo, inLoadGCInfo, inLoadDefaultInfo, inLoadImmediately, inShouldRequestInfos);
            }
        }

        public void SetDefaultInfo()
        {
            PlayerInfoLoader _Setter = mProfileImage.GetComponent<PlayerInfoLoader>();
            if (_Setter != null)
            {
                _Setter.SetDefaultInfo();
            }
        }

        public static void UpdateSocialPanels(ScrollRect inScrollRect)
        {
            GridLayoutGroup _GridLayout = inScrollRect.content.GetComponent<GridLayoutGroup>();
            // The visible column count is the viewport width divided by one column's width plus
            // spacing, rounded up. A 600-unit width with 100-unit cells and 20-unit spacing gives
            // ceil(600 / 120) = 5.
            int _LastVisibleColumn = (int)Mathf.Ceil(inScrollRect.GetComponent<RectTransform>().sizeDelta.x / (_GridLayout.cellSize.x + _GridLayout.spacing.x));
            // The first visible column comes from the content's x offset, which is negative when
            // scrolled. At x = -250, floor(-250 / 120) = -3, its absolute value is 3, and minus 1
            // gives column 2. At x = 0 this yields -1, so the range starts one before column 0.
            int _FirstVisibleColumn = (int)Mathf.Abs(Mathf.Floor(inScrollRect.content.localPosition.x / (_GridLayout.cellSize.x + _GridLayout.spacing.x))) - 1;
            // The range is inclusive, so x = -250 gives columns 2 to 7, which covers the columns
            // partly visible at both edges.
            _LastVisibleColumn = _FirstVisibleColumn + _LastVisibleColumn;

            for (int i = 0; i < inScrollRect.content.transform.childCount; i++)
            {
                GameObject go = inScrollRect.content.transform.GetChild(i).gameObject;
                SocialPanelItem _FriendItem = go.GetComponent<SocialPanelItem>();
                if ((_FriendItem != null))
                {
                    // In-range items load FB, GC and default info at once and request infos;
                    // out-of-range items load only default info and send no request. Both keep
                    // mSceneObj active, and children without a SocialPanelItem are skipped.
                    if (_FirstVisibleColumn <= _FriendItem.m_Index.y && _FriendItem.m_Index.y <= _LastVisibleColumn)
                    {
                        _FriendItem.mSceneObj.SetActive(true);
                        _FriendItem.LoadPlayerInfo(true, true, true, true, true);
                    }
                    else
                    {
                        _FriendItem.mSceneObj.SetActive(true);
                        _FriendItem.LoadPlayerInfo(false, false, true, true, false);
                    }
                }
            }
        }
    }
}
