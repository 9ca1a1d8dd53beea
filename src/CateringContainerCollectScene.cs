/*
 * Shows the coins and XP from a collected catering container, and plays them out when the dialog
 * is dismissed. SetCoinAndXpValue must precede SetupScene, which fills the texts and turns on the
 * icons, glows, container and tick. The first close request hides the display and starts a coin
 * fly animation and an XP fly animation. The coin animation gets no callback and its icon is
 * hidden at once, so closing waits only on the XP callback. That callback also runs a level check
 * and lets the catering order scene select recipes or containers again.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef{
	public class CateringContainerCollectScene : DialogScene 
	{
		public Text mCatCollectionCoinText;
		public Text mCatCollectionXpText;
		public Image mCoinIcon;
		public Image mXpIcon;
		public GameObject mGlowAnimOne;
		public GameObject mGlowAnimTwo;
		public GameObject mContainer;
		public GameObject mTick;

		private int mCoinVal;
		private int mXpVal;
		/// <summary>
		/// Cleared first thing in CollectXpAndCoin, so repeated close requests start nothing.
		/// </summary>
		private bool mCanCollect;

		public override void Awake()
		{
			base.Awake();
			mCoinVal = 0;
			mXpVal = 0;
			mCanCollect = true;
			CanCloseDialogForOutsideTap = true;
		}

		public void SetCoinAndXpValue(int inCoinVal, int inXpVal)
		{
			mCoinVal = inCoinVal;
			mXpVal = inXpVal;
		}

		public override void SetupScene()
		{
			base.SetupScene();

			SCTextConfigManager.Instance().ApplyTextToTextComponent(mCatCollectionCoinText, "cat_collec_coin", true);
			// Values are shown with plain ToString, so no group separators appear.
			mCatCollectionCoinText.text = mCoinVal.ToString();

			SCTextConfigManager.Instance().ApplyTextToTextComponent(mCatCollectionXpText, "cat_collec_xp", true);
			mCatCollectionXpText.text = mXpVal.ToString();

			AnimationManager.Instance().LoadAnimationForElement(mGlowAnimOne, "ui/star_glow_anim", "", "assets/images/ui_graphics/level_up");
			AnimationManager.Instance().LoadAnimationForElement(mGlowAnimTwo, "ui/star_glow_anim", "", "assets/images/ui_graphics/level_up");

			mCoinIcon.gameObject.SetActive(true);
			mXpIcon.gameObject.SetActive(true);
			mCatCollectionCoinText.gameObject.SetActive(true);
			mCatCollectionXpText.gameObject.SetActive(true);
			mGlowAnimOne.SetActive(true);
			mGlowAnimTwo.SetActive(true);
			mContainer.SetActive(true);
			mTick.SetActive(true);
		}

		public override void CloseDialog()
		{
			if(mCanCollect)
			{
				CollectXpAndCoin();
			}
		}
		
		public void CollectXpAndCoin()
		{
			mCanCollect = false;
			mCatCollectionCoinText.gameObject.SetActive(false);
			mCatCollectionXpText.gameObject.SetActive(false);
			mGlowAnimOne.SetActive(false);
			mGlowAnimTwo.SetActive(false);
			mContainer.SetActive(false);
			mTick.SetActive(false);

			if(mCoinIcon != null)
			{
				ShowCoinCollectionAnimation();
			}
			
			if(mXpIcon != null)
			{
				ShowXpCollectionAnimation();
			}
		}
		
		void ShowCoinCollectionAnimation()
		{
			Vector3 sourcePosition = mCoinIcon.transform.position;
			SCUserInterfaceScene UIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			
			// A null callback is passed, so CoinCollectionFadeAnimationEnded is called directly,
			// right after the animation starts.
			UIScene.ShowCoinsCollectingAnimation(sourcePosition, mCoinVal, null);
			
			CoinCollectionFadeAnimationEnded();
		}
		
		void ShowXpCollectionAnimation()
		{
			Vector3 sourcePosition = mXpIcon.transform.position;
			SCUserInterfaceScene UIScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
			
			UIScene.ShowXpCollectingAnimation(sourcePosition, mXpVal, false, 0f, XpCollectionFadeAnimationEnded);
			
			mXpIcon.gameObject.SetActive(false);
		}


		/// <summary>
		/// Kitchen scene only: reads the XP and the level goal, runs the level-up check, and closes
		/// through the base class if the XP read had already reached the goal.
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
		
		public void CoinCollectionFadeAnimationEnded()
		{
			mCoinIcon.gameObject.SetActive(false);
		}
		
		public void XpCollectionFadeAnimationEnded()
		{
			mXpIcon.gameObject.SetActive(false);
			CheckForLevelUp ();
			// Re-enables recipe or container selection on the catering order scene, but only when
			// that scene exists and is visible.
			CateringOrderScene inDialogScene = (CateringOrderScene)SceneHandler.Instance().GetDialogScene(SceneHandler.GameScene.eCateringOrderScene);
			if(inDialogScene != null && inDialogScene.gameObject.IsVisible())
				inDialogScene.canSelectRecipeOrContainer = true;

			// Closes through the base class, since the override would only try to collect, which
			// mCanCollect now blocks.
			base.CloseDialog();
		}
	}
}
