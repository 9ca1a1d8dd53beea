/*
 * Shows the status of the user's active booster pack with a countdown of its remaining active
 * time. SetupScene fills the icons and texts from the pack, hides all sparkle objects and starts
 * the sparkle cycle. Update refreshes the countdown every frame and closes the dialog once the
 * pack is no longer active. When the pack can be extended and its remaining time falls inside the
 * extension window, the single OK button is replaced by an extend and OK pair. Tapping extend
 * closes this dialog and then opens the booster pack dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace StarChef
{
	public class BoosterPackStatusDialog : DialogScene
	{
		// Properties
		public GameObject mPackUnlimitedIcon = null;
		public GameObject mPackBoostIcon = null;

		public GameObject mBoosterAnim = null;
		public GameObject mStarGlowAnim = null;

		public Text mPackTimeText = null;

		public Text mBoostPercentText = null;
		public Text mHeaderText = null;
		public Text mUnlimitedText = null;
		public Text mDescriptionText = null;
		public Text mTimeDescriptionText = null;

        // Buttons
        public Button mOKBtn = null;
        public Text mOkBtnText;

		// Extend Buttons
		public GameObject mExtendButtonHolder = null;
		public Button mExtendBtn = null;
		public Button mOkBtn2 = null;

		public Text mExtendText = null;
		public Text mOk2Text = null;

        //Animations
        public List<GameObject> mSparkleAnimList;
		
		// Members 
		private SCUserBoosterPackInfo mBoosterPackInfo = null;
		/// <summary>
		/// Index of the sparkle object currently shown; Awake resets it to 0, so the first cycle
		/// step shows entry 1.
		/// </summary>
		private int mSparkleIndex = 0;
		/// <summary>
		/// Ensures the extend buttons are swapped in and their texts are set only once, not on
		/// every frame.
		/// </summary>
		private bool isShowingExtend = false;

		public BoosterPackStatusDialog()
		{
		}

		#region UnityScene
		protected void Start()
		{
			mOKBtn.onClick.AddListener(OnCloseButtonTapped);
			mOkBtn2.onClick.AddListener(OnCloseButtonTapped);
			mExtendBtn.onClick.AddListener(OnExtendButtonTapped);
		}
		#endregion
		
		#region
		public void SetBoosterPackInfo(SCUserBoosterPackInfo inPackInfo)
		{
			mBoosterPackInfo = inPackInfo;
		}
		#endregion
		
		protected void Update()
		{
			if (mBoosterPackInfo != null)
			{
				// Check for Active Time
				if (mBoosterPackInfo.IsActive() == true)
				{
					double activeTime = mBoosterPackInfo.GetPurchasedTime() + mBoosterPackInfo.GetActiveDuration() - SCGameTimeManager.Instance().GetCurrentTime();
					
					// Active Time
					string shortStringTime = SCUtilities.GetShortStringForTime(activeTime);
					if (mPackTimeText.text != shortStringTime)
					{
						mPackTimeText.text = shortStringTime;
					}

					// Check for Extend View
					if (isShowingExtend == false && mBoosterPackInfo.CanExtend() == true && activeTime <= mBoosterPackInfo.GetDisplayDurationExt())
					{
						isShowingExtend = true;
						mOKBtn.gameObject.SetActive(false);
						mExtendButtonHolder.SetActive(true);
						
						// Starts the attention animation on the extend button only when it is not
						// already animating.
						if (GameObject_Ext.IsAnimating(mExtendBtn.gameObject) == false)
						{
							AnimationManager.Instance().LoadGuideAnimationForElement(mExtendBtn.gameObject, "guide/button_resize_anim");
						}

						mExtendText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("EXTND"));
						mOk2Text.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("OK"));
					}
				}
				else
				{
					CloseDialog();
				}
			}
		}

		public override void Awake()
		{
			base.Awake();

			// For Building
			mBoosterPackInfo = null;

            // Sparkle Setup
            mSparkleIndex = 0;
		}

		public void SetupScene(SCUserBoosterPackInfo inBoosterPackInfo)
		{
			base.SetupScene();

			// Helpers
			SetBoosterPackInfo(inBoosterPackInfo);
			
			// Setup UI
			if (mBoosterPackInfo != null)
			{
				// Set Active Icon
				mPackUnlimitedIcon.SetActive(mBoosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeUnlimited));
				mPackBoostIcon.SetActive(mBoosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeFixed));

                for (int sparkleIndex = 0; sparkleIndex < mSparkleAnimList.Count; sparkleIndex++)
                {
                    mSparkleAnimList[sparkleIndex].SetActive(false);
                }
				
				// Time Text
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mPackTimeText, "boost_sts_tme", false, false, false);
				
				// Percent
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mBoostPercentText, "boost_sts_prcnt", false, false, false);
				// Shows the raw multiplier as a percentage, e.g. 25 becomes "25%"; the label is
				// visible only for fixed packs.
				mBoostPercentText.text = string.Format("{0}%", mBoosterPackInfo.GetMultiplier());
				mBoostPercentText.gameObject.SetActive(mBoosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeFixed));
				
				// Header
				mHeaderText.text = string.Empty;
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mHeaderText, "boost_sts_head", false, false, false);
				mHeaderText.text = mBoosterPackInfo.GetStatusHeader();
				
				// Unlimited
				mUnlimitedText.text = string.Empty;
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mUnlimitedText, "boost_sts_unlmtd", false, false, false);
				mUnlimitedText.gameObject.SetActive(mBoosterPackInfo.IsOfType(SCBoosterPackType.eSCBoosterPackTypeUnlimited));

				// Description
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mDescriptionText, "boost_sts_desc", false, false, false);
				mDescriptionText.text = mBoosterPackInfo.GetActiveDescription();
				
				// Time Description
				mTimeDescriptionText.text = string.Empty;
				SCTextConfigManager.Instance().ApplyTextToTextComponent(mTimeDescriptionText, "boost_sts_tme_desc", false, false, false);
				
				AnimationManager.Instance().LoadBoosterAnimation(mBoosterAnim, mBoosterPackInfo.GetIconPath());
				
				// Buttons
				mOkBtnText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("OK"));
			}

            // Starts the sparkle cycle even when no pack was given, in which case the sparkles
            // were not hidden first.
            UpdateSparkleAnimation(null);
		}
		
		public void OnCloseButtonTapped()
		{
			CloseDialog();
		}

		public void OnExtendButtonTapped()
		{
			// Closes this dialog before the booster pack dialog is opened.
			CloseDialog();
			
			SCUserInterfaceScene uiScene = SceneHandler.Instance().mUserInterfaceScene;
			uiScene.ShowBoosterPackDialog();
		}

		public void UpdateSparkleAnimation(object inObject)
		{
			// Hides the current sparkle and advances the index with wraparound, e.g. with 3
			// sparkles index 2 moves to 0.
			mSparkleAnimList[mSparkleIndex].SetActive(false);
			mSparkleIndex = (mSparkleIndex + 1) % mSparkleAnimList.Count;
			mSparkleAnimList[mSparkleIndex].SetActive(true);
			// Passes this method as the callback, so each time the animation manager calls it back
			// the cycle moves on to the next sparkle.
			AnimationManager.Instance().LoadAnimationForElement(mSparkleAnimList[mSparkleIndex], "ui/sparkle_anim", string.Empty, "assets/images/ui_graphics/level_up", false, 1, UpdateSparkleAnimation);
		}
	}
}
