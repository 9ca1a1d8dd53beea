namespace StarChef
{
	/// <summary>
	/// Tells the tutorial of the buttons the player taps. A step that waits for a button is finished
	/// by it; while such a step is on screen, other buttons are held back (true: the tap is the
	/// tutorial's and its screen does nothing).
	/// </summary>
	public class SCTutorialHandler
	{
		/// <summary>
		/// A step waiting for the level-up dialog to close is finished by it.
		/// </summary>
		public void LevelUpCloseTappedCallback()
		{
			ButtonTapped("LevelUpClose");
		}

		public bool UserInterfaceSceneButtonTappedCallback(Constants.SCUserInterfaceButton inButton)
		{
			return ButtonTapped(inButton.ToString());
		}

		/// <summary>
		/// A button known by its tag number.
		/// </summary>
		public bool UserInterfaceSceneButtonTappedCallback(uint inButtonTag)
		{
			return ButtonTapped(inButtonTag.ToString());
		}

		/// <summary>
		/// A step waiting for the table shop is finished when it opens.
		/// </summary>
		public void TableSetSceneSetupCallback(TableSetScene inScene)
		{
			ButtonTapped("TableSetScene");
		}

		/// <summary>
		/// A step waiting for a table to be bought is finished by it.
		/// </summary>
		public void TableSetSceneBuyTableCallback()
		{
			ButtonTapped("TableSetSceneBuyTable");
		}

		private bool ButtonTapped(string inButton)
		{
			SCTutorialStep aStep = SCTutorialManager.Instance().GetDetailsOfTutorial(SCTutorialManager.Instance().GetCurrentTutorialNumber());
			if (IsHeldBack(aStep, inButton))
			{
				return true;
			}
			if (aStep != null && aStep.mWaitForButton.Length > 0)
			{
				// Not held back, so the step waits for this very button.
				SCTutorialManager.Instance().OkButtonPressed();
			}
			return false;
		}

		/// <summary>
		/// True when the step waits for a button other than this one.
		/// </summary>
		private bool IsHeldBack(SCTutorialStep inStep, string inButton)
		{
			return inStep != null && inStep.mWaitForButton.Length > 0 && inStep.mWaitForButton != inButton;
		}

		public bool RecipeSceneHandleButtonTappedCallback(uint inButtonTag)
		{
			SCTutorialStep aStep = SCTutorialManager.Instance().GetDetailsOfTutorial(SCTutorialManager.Instance().GetCurrentTutorialNumber());
			return IsHeldBack(aStep, inButtonTag.ToString());
		}

		public bool RecipeSceneAddedToCartButtonTappedCallback(object inObject)
		{
			return RecipeSceneHandleButtonTappedCallback(0);
		}

		/// <summary>
		/// Outside the tutorial the recipe scene restores the player's last selection.
		/// </summary>
		public bool RecipeSceneLoadPreviousStateCallback()
		{
			return !SCTutorialManager.Instance().GetIsTutorialActive();
		}

		public bool ShouldShowSubAnimation(int inIndex)
		{
			return !SCTutorialManager.Instance().GetIsTutorialActive();
		}

		public bool CanShowServingsButtons()
		{
			return !SCTutorialManager.Instance().GetIsTutorialActive();
		}

		public bool CanCollectRecipeViaButton()
		{
			return !RecipeSceneHandleButtonTappedCallback(0);
		}

		/// <summary>
		/// The recipe scene is up: a step shown over it is told so through the tutorial manager.
		/// </summary>
		public void RecipeSceneShowCompleteCallback(RecipeCookScene inScene)
		{
			RecipeSceneUpdateCallback(inScene);
		}

		public void RecipeSceneUpdateCallback(RecipeCookScene inScene)
		{
			inScene.ShowCloseButton(!SCTutorialManager.Instance().GetIsTutorialActive());
		}

		public void RecipeSceneHandleServings()
		{
		}

		public void RecipeSceneHandleIngredientCart()
		{
		}

		/// <summary>
		/// The community event's intro is read: the event itself follows.
		/// </summary>
		public void CommunityTruckIntroDialogCallback()
		{
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCommunityEventDialog();
		}

		private bool mHasShownPoolPartyStatusDialogTutorial = false;

		/// <summary>
		/// A step waiting for the pool party's intro is finished by it.
		/// </summary>
		public void RemovePoolPartyTutorial()
		{
			ButtonTapped("PoolPartyIntro");
		}

		public bool HasShownPoolPartyStatusDialogTutorial()
		{
			return mHasShownPoolPartyStatusDialogTutorial;
		}

		/// <summary>
		/// Once a session, the status dialog's first showing tells how the party is scored.
		/// </summary>
		public void ShowPoolPartyStatusDialogTutorial()
		{
			mHasShownPoolPartyStatusDialogTutorial = true;
			SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowOverlayMessage("PP_STS_TUT");
		}

		/// <summary>
		/// A step waiting for the chef's challenge brief is finished when its mystery box opens the calendar.
		/// </summary>
		public void DailyCalendarBriefSceneCallback()
		{
			ButtonTapped("DailyCalendarBrief");
		}

		/// <summary>
		/// A step waiting for the backyard shop is finished when it opens.
		/// </summary>
		public void BackyardItemsStoreSetupCallback(BackyardItemsScene inScene)
		{
			ButtonTapped("BackyardItemsScene");
		}

		/// <summary>
		/// The backyard item at inIndex may be bought unless a step waits for another button.
		/// </summary>
		public bool IngredientBought(int inIndex)
		{
			return !ButtonTapped("BackyardItem" + inIndex);
		}

		/// A chef store button known by its tag number.
		/// </summary>
		public bool ChefStoreSceneButtonTappedCallback(uint inButtonTag)
		{
			return ButtonTapped(inButtonTag.ToString());
		}
	}
}
