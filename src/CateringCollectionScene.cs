/*
 * Shows the coins, XP and chef hats that a completed catering order pays, and collects them when
 * the dialog is dismissed. SetCoinAndXpValue must be called before SetupScene, which fills the
 * chef hat icon and the texts from the stored values. A close request starts three fly animations.
 * Each end callback credits its reward, reports it to the event manager and increments a shared
 * counter. The callback that brings the counter to 3 asks the UI scene to show the catering bonus
 * collection scene for the same truck, then closes this dialog through the base class.
 * BringBonusTextFromLeft offers a staged reveal: the header slides in, then the icons and values
 * bounce and the star glows appear.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	public class CateringCollectionScene : DialogScene
	{
		public GameObject mStarGlowAnim1;
		public GameObject mStarGlowAnim2;
		public GameObject mStarGlowAnim3;
		public Text mGiftHeaderText;
		public Text mXpValueText;
		public Text mCoinValueText;
		public Text mChefHatValueText;
		public GameObject mXpIcon;
		public GameObject mCoinIcon;
		public GameObject mChefHatIcon;

		private int mCoinVal;
		private int mXpVal;
		/// <summary>
		/// Chef hat type id, used both to find the icon and to credit the matching hats.
		/// </summary>
		private int mChefHatsId;
		private int mChefHatsVal;
		private int mBonusCoinVal;
		private int mBonusXpVal;
		private int mTruckId;
		private bool mCanClose;
		/// <summary>
		/// Number of finished collection animations; 3 means the coin, XP and chef hat callbacks
		/// have all run.
		/// </summary>
		private int mAnimIndex;

		public override void Awake()
		{
			base.Awake();
			mCoinVal = 0;
			mXpVal = 0;
			mChefHatsId = 0;
			mChefHatsVal = 0;
			mBonusCoinVal = 0;
			mBonusXpVal = 0;
			mTruckId = 0;
			mCanClose = true;
			mAnimIndex = 0;
			CanCloseDialogForOutsideTap = true;
		}

		public override void SetupScene()
		{
			base.SetupScene();

			// SETUP CHEF HATS DETAILS	
			SCChefHatsInfo chefHatsInfo = SCChefHatsConfigManager.Instance.GetChefHatsInfoWithId(mChefHatsId);
			// If no chef hat info exists for the id, the icon keeps whatever sprite it already
			// has.
			if(chefHatsInfo != null)
			{
				UIUtilities.FillImage(mChefHatIcon.GetComponent<Image>(), chefHatsInfo.GetIconPath ());
			}

			SCTextConfigManager.Instance().ApplyTextToTextComponent(mCoinValueText, "cat_collec_coin", true);
			mCoinValueText.text = string.Format("{0:n0}", mCoinVal);

			SCTextConfigManager.Instance().ApplyTextToTextComponent(mXpValueText, "cat_collec_xp", true);
			mXpValueText.text = string.Format("{0:n0}", mXpVal);

			SCTextConfigManager.Instance().ApplyTextToTextComponent(mChefHatValueText, "cat_collec_chf_hats", true);
			mChefHatValueText.text = mChefHatsVal.ToString();

			SCTextConfigManager.Instance().ApplyTextToTextComponent(mGiftHeaderText, "cat_collec_bons", false);
			mGiftHeaderText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("CAT_COLL_BONS");

			AnimationManager.Instance().LoadAnimationForElement(mStarGlowAnim1, "ui/star_glow_anim", "", "assets/images/ui_graphics/level_up");
			AnimationManager.Instance().LoadAnimationForElement(mStarGlowAnim2, "ui/star_glow_anim", "", "assets/images/ui_graphics/level_up");
			AnimationManager.Instance().LoadAnimationForElement(mStarGlowAnim3, "ui/star_glow_anim", "", "assets/images/ui_graphics/level_up");

			mStarGlowAnim1.SetActive(true);
			mStarGlowAnim2.SetActive(true);
			mStarGlowAnim3.SetActive(true);
			mGiftHeaderText.gameObject.SetActive(true);
			mXpValueText.gameObject.SetActive(true);
			mCoinValueText.gameObject.SetActive(true);
			mChefHatValueText.gameObject.SetActive(true);
			mXpIcon.SetActive(true);
			mCoinIcon.SetActive(true);
			mChefHatIcon.SetActive(true);
			// The dialog can be closed as soon as setup ends, without waiting for the reveal
			// sequence.
			mCanClose = true;
		}

		public void SetCoinAndXpValue(int inCoinVal, int inXpVal, int inChefHatsId, int inChefHatsVal, int inTruckId)
		{
			mCoinVal = inCoinVal;
			mXpVal = inXpVal;
			mChefHatsId = inChefHatsId;
			mChefHatsVal = inChefHatsVal;
			mTruckId = inTruckId;
		}

		/// <summary>
		/// The first request collects instead of closing. mCanClose is cleared during collection so
		/// repeats do nothing, and the close itself comes from the last animation callback.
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

		public void BringBonusTextFromLeft()
		{
			mGiftHeaderText.gameObject.SetActive(true);
			Vector3 headerTextOldPos = mGiftHeaderText.transform.localPosition;
			Vector3 headerTextPos = headerTextOldPos;
			// Parks the header one UI screen width left of x = 0 while keeping its y and z. It
			// then tweens x back to the saved value over 1 second with ease-out, and the
			// completion lambda chains into ShowXpAndCoins.
			headerTextPos.x = -SCUserInterfaceManager.Instance().GetUIScreenSize().width;
			mGiftHeaderText.transform.localPosition = headerTextPos;
			LeanTween.moveLocalX(mGiftHeaderText.gameObject, headerTextOldPos.x, 1.0f).setEase(LeanTweenType.easeOutQuad).setOnComplete( () => { ShowXpAndCoins(); } );
		}

		public void ShowXpAndCoins()
		{
			mCoinIcon.SetActive(true);
			// Only the coin bounce has an end callback, so the star glows switch on when that
			// bounce finishes; the other bounces pass null.
			AnimationManager.Instance().LoadGuideAnimationForElement(mCoinIcon, "guide/attribute_bounce", false, BringTimeBonusTextFromRight);

			mXpIcon.SetActive(true);
			AnimationManager.Instance().LoadGuideAnimationForElement(mXpIcon, "guide/attribute_bounce", false, null);

			mChefHatIcon.SetActive (true);
			AnimationManager.Instance ().LoadGuideAnimationForElement (mChefHatIcon, "guide/attribute_bounce", false, null);

			mCoinValueText.gameObject.SetActive(true);
			AnimationManager.Instance().LoadGuideAnimationForElement(mCoinValueText.gameObject, "guide/attribute_bounce", false, null);

			mXpValueText.gameObject.SetActive(true);
			AnimationManager.Instance().LoadGuideAnimationForElement(mXpValueText.gameObject, "guide/attribute_bounce", false, null);

			mChefHatValueText.gameObject.SetActive (true);
			AnimationManager.Instance ().LoadGuideAnimationForElement (mChefHatValueText.gameObject, "guide/attribute_bounce", false, null);

			mCanClose = true;
		}
		
		/// <summary>
		/// Only activates the three star glow objects; the argument passed by the animation
		/// callback is ignored.
		/// </summary>
		public void BringTimeBonusTextFromRight(object obj)
		{
			mStarGlowAnim1.SetActive(true);
			mStarGlowAnim2.SetActive(true);
			mStarGlowAnim3.SetActive(true);
		}
		
		public void CollectXpAndCoin()
		{
			if(mCoinIcon != null)
			{
				ShowCoinCollectionAnimation();
			}

			if(mXpIcon != null)
			{
				ShowXpCollectionAnimation();
			}

			if(mChefHatIcon != null)
			{
				ShowChefHatCollectionAnimation();
			}

			// The icons are hidden by their own Show methods, so only the glows and texts are
			// switched off here.
			mStarGlowAnim1.SetActive(false);
			mStarGlowAnim2.SetActive(false);
			mStarGlowAnim3.SetActive(false);
			mGiftHeaderText.gameObject.SetActive(false);
			mXpValueText.gameObject.SetActive(false);
			mCoinValueText.gameObject.SetActive(false);
			mChefHatValueText.gameObject.SetActive (false);
			mCanClose = false;
		}
		
		void ShowCoinCollectionAnimation()
		{
			Vector3 sourcePosition = mCoinIcon.transform.position;
			SCUserInterfaceScene UIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			
			// Passes the stored coin value; crediting waits for CoinCollectionFadeAnimationEnded.
			UIScene.ShowCoinsCollectingAnimation(sourcePosition, mCoinVal, CoinCollectionFadeAnimationEnded);
			
			mCoinIcon.SetActive(false);
		}
		
		void CoinCollectionFadeAnimationEnded()
		{
			mAnimIndex ++;
			SCAudioManager.SC_PLAY_SFX ("sfx_coins_gain");
			SCUserDetailsManager.Instance.AddToCoinsCount(mCoinVal, false, false);
			SCEventManager.Instance.SendCoinSourcesByLevelEvent (8, mCoinVal);

			// Whichever callback runs third opens the bonus scene for mTruckId. It then closes
			// through the base class, since the override would only try to collect again.
			if(mAnimIndex == 3)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCateringBonusCollectionScene(mTruckId);
				base.CloseDialog();							
			}
		}
		
		void ShowXpCollectionAnimation()
		{
			Vector3 sourcePosition = mXpIcon.transform.position;
			SCUserInterfaceScene UIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			
			UIScene.ShowXpCollectingAnimation(sourcePosition, mXpVal, false, 0f, XpCollectionFadeAnimationEnded);
			
			mXpIcon.SetActive(false);
		}
		
		void XpCollectionFadeAnimationEnded()
		{
			mAnimIndex ++;

			// Runs before AddXP, so the level check sees the XP held before this reward.
			CheckForLevelUp ();
			SCUserDetailsManager.Instance.AddXP(mXpVal);
			if(mAnimIndex == 3)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCateringBonusCollectionScene(mTruckId);
				base.CloseDialog();
			}
		}

		void ShowChefHatCollectionAnimation() 
		{
			Vector3 sourcePosition = mChefHatIcon.transform.position;
			// The source position and the icon's RectTransform size go to the UI scene's chef hat
			// animation, together with the hat id and amount.
			Vector2 imageSize = mChefHatIcon.GetComponent<RectTransform>().sizeDelta;
			SCUserInterfaceScene UIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			
			UIScene.ShowChefHatsCollectionAnimation(sourcePosition, imageSize, mChefHatsId, mChefHatsVal, ChefHatCollectionFadeAnimationEnded);
			
			mChefHatIcon.SetActive(false);
		}
		
		void ChefHatCollectionFadeAnimationEnded()
		{
			mAnimIndex ++;
			
			// Credits mChefHatsVal hats of type mChefHatsId, then reports the same id and amount
			// to the event manager.
			SCUserDetailsManager.Instance.AddToChefHats(mChefHatsId,mChefHatsVal);
			SCEventManager.Instance.SendChefHatSourceEvent (2, mChefHatsVal, mChefHatsId);

			if(mAnimIndex == 3)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCateringBonusCollectionScene(mTruckId);
				base.CloseDialog();		
			}
		}

		/// <summary>
		/// Acts only in the kitchen scene with a known level. XP and goal are read before the
		/// level-up check runs, and if that XP had already reached the goal, the dialog closes
		/// through the base class.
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
