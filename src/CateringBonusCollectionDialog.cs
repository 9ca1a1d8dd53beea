/*
 * Shows the time bonus a catering truck earns for finishing early, and pays it out when the dialog
 * is dismissed. SetTruckId must run before SetupScene, because SetupScene derives the XP and coin
 * amounts from the event time still left for that truck and fills the texts. A close request does
 * not close the dialog. Instead it launches a coin fly animation and an XP fly animation, and each
 * animation's end callback credits its reward and bumps a shared counter. Once both callbacks have
 * run, the dialog closes the catering UI scene and then itself through the base class.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	public class CateringBonusCollectionDialog : DialogScene
	{
		public GameObject mStarGlowAnimBonus1;
		public GameObject mStarGlowAnimBonus2;
		public Text mGiftHeaderBonusText;
		public Text mXpValueBonusText;
		public Text mCoinValueBonusText;
		public GameObject mXpIconBonus;
		public GameObject mCoinIconBonus;
		
		private int mBonusCoinVal;
		private int mBonusXpVal;
		private int mTruckId;
		/// <summary>
		/// Cleared by CollectXpAndCoin so that a second close request cannot start the animations
		/// and credit the rewards again.
		/// </summary>
		private bool mCanClose;
		/// <summary>
		/// Counts finished collection animations; the dialog closes when this reaches 2, meaning
		/// the coin and XP callbacks have both run.
		/// </summary>
		private int mAnimIndex;

		public override void Awake()
		{
			base.Awake();
			mBonusCoinVal = 0;
			mBonusXpVal = 0;
			mTruckId = 0;
			mCanClose = true;
			mAnimIndex = 0;
			CanCloseDialogForOutsideTap = true;
		}

		public override void SetupScene()
		{
			// Flags the truck's XP as rewarded on the order manager, only if it is not flagged
			// yet, before any bonus is computed.
			if(!SCCateringOrderManager.Instance.CheckIfXpRewarded(mTruckId))
				SCCateringOrderManager.Instance.SetXpRewardedInfo(mTruckId);
			
			base.SetupScene();
			double currentTime = SCGameTimeManager.Instance().GetCurrentTime();
			double startTime = SCCateringOrderManager.Instance.GetEventStartTimeForTruckId(mTruckId);
			double cateringDuration = SCCateringOrderManager.Instance.GetCateringEventDurationForTruckId(mTruckId);
			int bonusXpTime = SCGameVariablesConfigManager.Instance().GetCatBonusXpFactor();
			int bonusCoinTime = SCGameVariablesConfigManager.Instance().GetCatBonusCoinFactor();
			// Event time still unspent; this goes negative if the event ran past its duration.
			double timeLeft = cateringDuration - (currentTime - startTime);
			// Rounds up, so any part of a factor interval counts as a whole point: timeLeft 125
			// with a factor of 60 gives 125/60 = 2.08, stored as 3.
			mBonusXpVal = (int)System.Math.Ceiling((decimal)(timeLeft / bonusXpTime));
			mBonusCoinVal = (int)System.Math.Ceiling((decimal)(timeLeft / bonusCoinTime));

			// An overdue event gives a negative value, e.g. timeLeft -70 with factor 60 ceils to
			// -1, so both values are clamped to 0.
			if(mBonusXpVal < 0)
				mBonusXpVal = 0;

			if(mBonusCoinVal < 0)
				mBonusCoinVal = 0;
			
			AnimationManager.Instance().LoadAnimationForElement(mStarGlowAnimBonus1, "ui/star_glow_anim", "", "assets/images/ui_graphics/level_up");
			AnimationManager.Instance().LoadAnimationForElement(mStarGlowAnimBonus2, "ui/star_glow_anim", "", "assets/images/ui_graphics/level_up");
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mCoinValueBonusText, "cat_collec_coin", true);
			// {0:n0} adds group separators and drops decimals, e.g. 12345 shows as 12,345 under an
			// English culture.
			mCoinValueBonusText.text = string.Format("{0:n0}", mBonusCoinVal);
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mXpValueBonusText, "cat_collec_xp", true);
			mXpValueBonusText.text = string.Format("{0:n0}", mBonusXpVal);
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mGiftHeaderBonusText, "cat_collec_bons", false);
			mGiftHeaderBonusText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("CAT_COLL_TIM_BONS");
			
			mStarGlowAnimBonus1.SetActive(true);
			mStarGlowAnimBonus2.SetActive(true);
			mGiftHeaderBonusText.gameObject.SetActive(true);
			mXpValueBonusText.gameObject.SetActive(true);
			mCoinValueBonusText.gameObject.SetActive(true);
			mXpIconBonus.SetActive(true);
			mCoinIconBonus.SetActive(true);
		}
		
		public void SetTruckId(int inTruckId)
		{
			mTruckId = inTruckId;
		}

		/// <summary>
		/// The first close request collects instead of closing and blocks further outside taps. The
		/// real close happens in the animation callbacks, and later requests do nothing because
		/// mCanClose is then false.
		/// </summary>
		public override void CloseDialog()
		{
			if(mCanClose)
			{
				CollectXpAndCoin();
				CanCloseDialogForOutsideTap = false;
			}
		}

		public override void DialogShowComplete(object inObject)
		{
			base.DialogShowComplete(inObject);
		}

		public void CollectXpAndCoin()
		{
			if(mCoinIconBonus != null)
			{
				ShowCoinCollectionAnimation();
			}

			if(mXpIconBonus != null)
			{
				ShowXpCollectionAnimation();
			}
			
			mStarGlowAnimBonus1.SetActive(false);
			mStarGlowAnimBonus2.SetActive(false);
			mGiftHeaderBonusText.gameObject.SetActive(false);
			mXpValueBonusText.gameObject.SetActive(false);
			mCoinValueBonusText.gameObject.SetActive(false);
			mXpIconBonus.SetActive(false);
			mCoinIconBonus.SetActive(false);

			mCanClose = false;
		}

		void ShowCoinCollectionAnimation()
		{
			Vector3 sourcePosition = mCoinIconBonus.transform.position;
			SCUserInterfaceScene UIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			
			// The coins are credited in CoinCollectionFadeAnimationEnded, not here, so they land
			// only after the fly animation ends.
			UIScene.ShowCoinsCollectingAnimation(sourcePosition, mBonusCoinVal, CoinCollectionFadeAnimationEnded);
			
			mCoinIconBonus.SetActive(false);
		}
		
		void CoinCollectionFadeAnimationEnded()
		{
			mAnimIndex ++;
			SCAudioManager.SC_PLAY_SFX ("sfx_coins_gain");
			SCUserDetailsManager.Instance.AddToCoinsCount(mBonusCoinVal, false, false);
			SCEventManager.Instance.SendCoinSourcesByLevelEvent (9, mBonusCoinVal);
			
			// Whichever of the two callbacks runs second closes the catering UI scene and then the
			// dialog. It calls the base close because the override would only try to collect
			// again.
			if(mAnimIndex == 2)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().CloseCateringUISceneForEventCompletion();
				base.CloseDialog();
			}
		}
		
		void ShowXpCollectionAnimation()
		{
			Vector3 sourcePosition = mXpIconBonus.transform.position;
			SCUserInterfaceScene UIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			
			UIScene.ShowXpCollectingAnimation(sourcePosition, mBonusXpVal, false, 0f, XpCollectionFadeAnimationEnded);
			
			mXpIconBonus.SetActive(false);
		}
		
		void XpCollectionFadeAnimationEnded()
		{
			mAnimIndex ++;

			// The level check runs before AddXP, so it compares the XP held before this bonus is
			// added.
			CheckForLevelUp ();
			SCUserDetailsManager.Instance.AddXP(mBonusXpVal);
			if(mAnimIndex == 2)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().CloseCateringUISceneForEventCompletion();
				base.CloseDialog();
			}
		}

		/// <summary>
		/// Acts only in the kitchen scene with a known level. It reads the XP and the level goal
		/// first, asks the user details manager to process a level-up, and closes the dialog
		/// through the base class if the XP read was already at or above the goal.
		/// </summary>
		public void CheckForLevelUp()
		{
			int nPitSceneState = (int)SCUserSceneManager.Instance().GetCurrentUserScene();
			if (nPitSceneState == (int)SCUserSceneManager.UserSceneMode.eUserSceneModeKitchen)
			{
				int level = (int)SCUserDetailsManager.Instance.GetCurrentLevelNumber();
				SCGameLevel gameLevel = SCGameLevelConfigManager.Instance().GetDetailsOfLevel((uint)level);
				if(gameLevel != null)
				{
					int currentXp = SCUserDetailsManager.Instance.GetXpCount();
					uint fGoalXP = gameLevel.GetGoalXP();
					
					SCUserDetailsManager.Instance.CheckForLevelUp();
					if (currentXp >= fGoalXP)
						base.CloseDialog();
				}
			}
		}
	}
}
