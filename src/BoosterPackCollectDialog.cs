/*
 * Shows a booster pack that has just been collected and counts down its remaining active time once
 * per frame. The caller passes the pack to SetupScene, which fills icons and texts from the pack.
 * Update then refreshes the countdown every frame and closes the dialog as soon as the pack stops
 * being active. Closing while the pack is still active first asks the user interface scene to play
 * the collection animation from this dialog's booster animation object.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	public class BoosterPackCollectDialog : DialogScene
	{
		// Properties
		public Image mUnlimitedBoostIcon = null;
		public Image mBoostIcon = null;

		public GameObject mBoosterAnim = null;
		
		public Text mCollectTimeText = null;

		public Text mBoostPercentText = null;
		public Text mHeaderText = null;
		public Text mUnlimitedBoostText = null;
		public Text mDescriptionText = null;
		public Text mTimeDescriptionText = null;
		public Text mPackNameText = null;

		// Buttons
		public Button mOkButton = null;
		public Text mOkText = null;

		// Members
		private SCUserBoosterPackInfo mBoosterPackInfo = null;

    	public BoosterPackCollectDialog()
		{
		}

        #region UnityScene
        protected void OnEnable()
        {
            // Lets a tap outside the dialog close it, which also goes through CloseDialog and its
            // collection animation.
            CanCloseDialogForOutsideTap = true;
        }

		protected void Start()
		{
			mOkButton.onClick.AddListener(CloseDialog);
		}
		
		protected void Update()
		{
			if (mBoosterPackInfo != null)
			{
				// Check for Active Time
				if (mBoosterPackInfo.IsActive() == true)
				{
					// Remaining seconds are end time minus now, e.g. purchased at 1000 with
					// duration 3600 and current time 4000 gives 600.
					double activeTime = mBoosterPackInfo.GetPurchasedTime() + mBoosterPackInfo.GetActiveDuration() - SCGameTimeManager.Instance().GetCurrentTime();
					
					// Active Time
					string shortStringTime = SCUtilities.GetShortStringForTime(activeTime);
					// Writes the label only when the formatted string changes, not on every frame.
					if (mCollectTimeText.text != shortStringTime)
					{
						mCollectTimeText.text = shortStringTime;
					}
				}
				else
				{
					// Also runs when the pack has already expired at setup, so the dialog closes
					// on its first frame.
					CloseDialog();
				}
			}
		}
		#endregion

		#region Initialize
		void Initialize()
		{
			mBoosterPackInfo = null;
		}

		public void SetBoosterPackInfo(SCUserBoosterPackInfo inPackInfo)
		{
			mBoosterPackInfo = inPackInfo;
		}
		#endregion

		public void SetupScene(SCUserBoosterPackInfo inPackInfo)
		{
			// Clears the previous pack before the new one is stored, so a null argument leaves the
			// dialog with no pack and skips all filling below.
			Initialize();
			SetBoosterPackInfo(inPackInfo);

			if (mBoosterPackInfo != null)
			{
				// Set Active Icon
				mUnlimitedBoostIcon.gameObject.SetActive(mBoosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeUnlimited));
				mBoostIcon.gameObject.SetActive(mBoosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeFixed));
				
				// Acive Time
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mCollectTimeText, "boost_clct_tme", false, false, false);

				// XP/Progression
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mBoostPercentText, "boost_clct_prcnt", false, false, false);
				// Shows the raw multiplier as a percentage, e.g. 50 becomes "50%"; the label is
				// visible only for fixed packs.
				mBoostPercentText.text = string.Format("{0}%", mBoosterPackInfo.GetMultiplier());
				mBoostPercentText.gameObject.SetActive(mBoosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeFixed));

				// Header
				mHeaderText.text = string.Empty;
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mHeaderText, "boost_clct_head", false, false, false);

				// Unlimited Text
				mUnlimitedBoostText.text = string.Empty;
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mUnlimitedBoostText, "boost_clct_unlmtd", false, false, false);
				mUnlimitedBoostText.gameObject.SetActive(mBoosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeUnlimited));

				// Description
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mDescriptionText, "boost_clct_desc", false, false, false);
				mDescriptionText.text = mBoosterPackInfo.GetActiveDescription();

				// Time Description
				mTimeDescriptionText.text = string.Empty;
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mTimeDescriptionText, "boost_clct_tme_desc", false, false, false);

				// The pack name label is optional in the layout, so it is filled only when
				// assigned.
				if (mPackNameText != null)
				{
					mPackNameText.text = string.Empty;
					SCTextConfigManager.Instance().ApplyTextToTextComponent(mPackNameText, "boost_clct_nme", false, false, false);
					mPackNameText.text = mBoosterPackInfo.GetStatusHeader();
				}

				AnimationManager.Instance().LoadBoosterAnimation(mBoosterAnim, mBoosterPackInfo.GetIconPath());
				
				// Buttons
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mOkText, "boost_clct_ok", false, false, false);
				mOkText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("OK");
			}

			UpdateSparkleAnimation(null);
		}

		public void OnCloseButtonTapped()
		{
			CloseDialog();
		}

		public override void CloseDialog()
		{
			// Plays the collection animation only for a pack that is still active, before the base
			// class closes the dialog.
			if (mBoosterPackInfo != null && mBoosterPackInfo.IsActive() == true)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowBoosterPackCollectionAnimation(mBoosterPackInfo, mBoosterAnim);
			}

			base.CloseDialog();
		}

		public void UpdateSparkleAnimation(object inObject)
		{
		}
	}
}
