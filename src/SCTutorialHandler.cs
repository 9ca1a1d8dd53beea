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
			SCTutorialStep aStep = SCTutorialManager.Instance().GetDetailsOfTutorial(SCTutorialManager.Instance().GetCurrentTutorialNumber());
			if (aStep != null && aStep.mWaitForButton == "LevelUpClose")
			{
				SCTutorialManager.Instance().OkButtonPressed();
			}
		}

		public bool UserInterfaceSceneButtonTappedCallback(Constants.SCUserInterfaceButton inButton)
		{
			SCTutorialStep aStep = SCTutorialManager.Instance().GetDetailsOfTutorial(SCTutorialManager.Instance().GetCurrentTutorialNumber());
			if (aStep == null || aStep.mWaitForButton.Length == 0)
			{
				return false;
			}
			if (aStep.mWaitForButton == inButton.ToString())
			{
				SCTutorialManager.Instance().OkButtonPressed();
				return false;
			}
			return true;
		}
	}
}
