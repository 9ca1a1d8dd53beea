/*
 * Runs the language, rename, help, tutorial and notice dialogs through a separate game process. It
 * checks the dumped texts, what stays open in the last dump, the log and the saved prefs.
 */
using Xunit;

namespace Tests
{
	/// <summary>J5 language, J6 rename, J7 help and tutorial, J8 notices: from the host's start.</summary>
	public class DialogTests
	{
		/// <summary>
		/// Path prefix of the HUD scene that hosts the dialogs in the dump.
		/// </summary>
		const string kHud = "SCMainScene/SCUserInterfaceScene(Clone)/";

		[Fact]
		public void PickingAnotherLanguageReloadsTheTextsAndTheCurrentOneDoesNothing()
		{
			using(HostSession host = new HostSession())
			{
				// French is picked twice. The first pick switches the language and closes the
				// list; the second reopens the list and picks it again.
				string output = host.Run("tap SCUserInterfaceScene.OnSettingsButtonTapped;tap SettingsScene.ShowLanguageSelectionUI;show"
					+ ";tap LanguageSelectionDialog.OnListItemClick Français;show"
					+ ";tap SettingsScene.ShowLanguageSelectionUI;tap LanguageSelectionDialog.OnListItemClick Français;show", "--api 22");
				Assert.Contains("mLanguageListItemPrefab(Clone)/mNameText: English", output);
				Assert.Contains("mLanguageListItemPrefab(Clone)/mNameText: Français", output);
				string[] shows = output.Split("> show");
				// The settings text is now French, so the texts were reloaded.
				Assert.Contains("SettingsScene(Clone)/mLanguageText: Langue", shows[2]);
				Assert.DoesNotContain("LanguageSelectionDialog(Clone)", shows[2]);
				// The second list is built whole, and the current language leaves it open.
				Assert.Contains("mNameText: English", shows[3]);
				Assert.Contains("LanguageSelectionDialog(Clone)/mHeaderText: Choisir la langue", shows[3]);
				// This key sits outside the escaped user state in the prefs file, so its quotes
				// appear plainly.
				Assert.Contains("\"selected_language\"", host.Prefs());
			}
		}

		[Fact]
		public void RenameFiltersAndCapsTheNameAndKeepsTheOldOneForABlankName()
		{
			using(HostSession host = new HostSession())
			{
				// Opens the rename dialog and types the text that follows; kOk confirms with
				// Return, presses OK and shows the result.
				const string kRename = "tap SCUserInterfaceScene.OnSettingsButtonTapped;tap SettingsScene.OnChangeNameButtonClick;show;type ";
				const string kOk = ";key Return;wait 1;tap Button@m_OkBtn.Press;wait 1;show";
				string output = host.Run(kRename + "Joe#s Diner!! and the best food" + kOk, "--api 22");
				Assert.Contains("keyboard: open", output);
				// Dropping # and ! from the typed text gives "Joes Diner and the best food", of
				// which the first 17 characters are kept.
				Assert.Contains("mRestaurantNameBoard: Joes Diner and th\n", output);

				// Two exclamation marks filter down to nothing, so the name stays and the dialog's
				// header is still in the last dump.
				output = host.Run(kRename + "!!" + kOk, "--api 22");
				Assert.Contains("mRestaurantNameBoard: Joes Diner and th\n", output);
				Assert.Contains("ChangeRestaurantNameDialog(Clone)/m_ChangeName/m_HeaderText", output.Substring(output.LastIndexOf("> show")));
			}
		}

		[Fact]
		public void HelpPagesAndTutorialStepsShowTheirTexts()
		{
			using(HostSession host = new HostSession())
			{
				// Opens and closes the first help dialog and opens the backyard help. It then
				// starts the tutorial and passes its first big dialog.
				string output = host.Run("tap SCUserInterfaceScene.OnHelpButtonTapped;show;tap HelpDialogOne.OnCloseButtonTapped"
					+ ";tap SCUserInterfaceScene.OnBackyardHelpButtonTapped;show"
					+ ";tap SCUserInterfaceScene.StartTutorial;show;tap Button@mOkButton.Press;wait 2;show", "--api 22");
				Assert.Contains("HelpDialogOne(Clone)/mIndexText5: 5", output);
				Assert.Contains("HelpDialogTwo(Clone)/mIndexText7: 7", output);
				Assert.Contains("HelpDialogTwo(Clone)/mSoilHelpDesc: Plant soil in your backyard.", output);
				Assert.Contains(kHud + "TutorialBigDialog(Clone)/mTitleText: Welcome!", output);
				Assert.Contains(kHud + "TutorialBigDialog(Clone)/mHeaderText: Your own restaurant", output);
				string last = output.Substring(output.LastIndexOf("> show"));
				// After OK the big dialog is gone and a callout gives the next step.
				Assert.DoesNotContain("TutorialBigDialog", last);
				Assert.Contains("TutorialCalloutDialog(Clone)/mDesc: Give your restaurant a name.", last);
				Assert.Contains("1001", host.Prefs());
			}
		}

		[Fact]
		public void NoticesShowTheirTextsAndTheLogInInvitationClosesOnLogIn()
		{
			using(HostSession host = new HostSession())
			{
				// Opens four notices in a row and logs in from the invitation, then opens and
				// confirms the gift dialog.
				string output = host.Run("tap SCUserInterfaceScene.ShowThemeGreetingDialog;tap SCUserInterfaceScene.ShowStarFiveStatusDialog"
					+ ";tap SCUserInterfaceScene.ShowSpeedyServiceActiveDialog 3;tap SCUserInterfaceScene.ShowFacebookLoginAlertDialog;show"
					+ ";tap Button@mLoginControl.Press;wait 1;tap SCUserInterfaceScene.ShowYouHaveAGiftDialog;tap YouHaveAGiftDialog.OnOkButtonTapped;show", "--api 22");
				Assert.Contains("ThemeGreatingDialog(Clone)/m_HeaderText: A Gift for You", output);
				Assert.Contains("StarFiveStatusDialog(Clone)/mComingSoonText: Coming Soon", output);
				Assert.Contains("SpeedyServiceActive(Clone)/mDescriptionText: Speedy service is active for 3 servings.", output);
				Assert.Contains("FacebookLoginAlertDialog(Clone)/mHeaderText: Connect", output);
				string last = output.Substring(output.LastIndexOf("> show"));
				Assert.DoesNotContain("FacebookLoginAlertDialog", last);
				Assert.DoesNotContain("YouHaveAGiftDialog", last);
				// The log shows that the login opened a session and went on to the chef circle
				// scene.
				Assert.Contains("Facebook session opened", host.Log);
				Assert.Contains("Showing ChefCircleScene", host.Log);
			}
		}
	}
}
