using Xunit;

namespace Tests
{
	/// <summary>J9 achievements and J10 goals and level up: from the host's start, and their rules.</summary>
	public class AchievementTests
	{
		// A completed, unclaimed Big Spender; 40 XP, 10 short of level 1's goal.
		const string kSave = "{\"cash\": 5, \"coins\": 20, \"goodies\": 10, \"xp\": 40, "
			+ "\"achievements\": {\"gc_big_spender_1\": {\"value\": 500}}}";

		/// <summary>
		/// Builds a session and writes inSave as its starting state. The caller owns the returned
		/// session and disposes it through using.
		/// </summary>
		static HostSession Start(string inSave)
		{
			HostSession host = new HostSession();
			host.Save(inSave);
			return host;
		}

		[Fact]
		public void ADeliveredPackAdvancesBigSpenderWhichIsClaimedForCashAndXP()
		{
			// 3000 coins pay for the delivered packs that move Big Spender from 480 to its goal of
			// 500, while cash starts at 5.
			using(HostSession host = Start("{\"cash\": 5, \"coins\": 3000, \"achievements\": {\"gc_big_spender_1\": {\"value\": 480}}}"))
			{
				string output = host.Run("tap SCUserInterfaceScene.ShowAchievementDialog;show;key Escape;tap SCUserInterfaceScene.OnSettingsButtonTapped;tap SettingsScene.OnAmbienceButtonClick;key Escape"
					+ ";tap SCTileMapScene.OnGameObjectTapped 10095;tap OrderDeliveredSceneCell@mOrderDeliveredCellArr0.OnCellClicked;wait 3"
					+ ";tap SCUserInterfaceScene.ShowAchievementDialog;tap AchievementDialog.OnClaimButtonClick mClaimButton;show"
					+ ";tap EntityCollectionDialog.OnCollectButtonClick;show;tap AchievementDialog.OnGCButtonClick", "--api 22");
				string[] shows = output.Split("> show");
				Assert.Contains("mHeaderText: Big Spender\n", shows[1]);
				Assert.Contains("mProgressText: 480/500\n", shows[1]);
				// Reaching the goal is reported to PlayGamesPlatform, and the log records it.
				Assert.Contains("PlayGamesPlatform: achievement gc_big_spender_1 at ", host.Log);
				Assert.Contains("EntityCollectionDialog(Clone)/mRewardList/Reward12007: +3 Cash\n", shows[2]);
				Assert.Contains("EntityCollectionDialog(Clone)/mRewardList/Reward12010: +30 XP\n", shows[2]);
				// The same packs advanced the next tier.
				Assert.Contains("mHeaderText: Bigger Spender\n", shows[3]);
				// The next tier's progress is not at zero.
				Assert.DoesNotContain("mProgressText: 0/2,000\n", shows[3]);
				Assert.Contains("PlayGamesPlatform: showing achievements of local_player", host.Log);
				// Cash is 5 + 3 = 8 and XP is 0 + 30 = 30, each credited once.
				Assert.Contains("cash\\u0022:8,", host.Prefs());
				Assert.Contains("xp\\u0022:30,", host.Prefs());
			}
		}

		[Fact]
		public void EnoughXPOpensLevelUpWhoseCollectCredits()
		{
			using(HostSession host = Start(kSave))
			{
				string output = host.Run("tap SCUserInterfaceScene.ShowAchievementDialog;tap AchievementDialog.OnClaimButtonClick mClaimButton"
					+ ";tap EntityCollectionDialog.OnCollectButtonClick;tap LevelUpListItem.OnPointerDown;show;tap LevelUpScene.OnCollectButtonClick;wait 3;show", "--api 22");
				string[] shows = output.Split("> show");
				Assert.Contains("LevelUpScene(Clone)/m_DescriptionText: You reached level 2!\n", shows[1]);
				Assert.Contains("m_itemDetail/m_ItemNameOrReward: + 2\n", shows[1]);
				// After the collect and the 3-second wait, the level-up screen is gone from the
				// second dump.
				Assert.DoesNotContain("LevelUpScene", shows[2]);
				Assert.Contains("Restaurant at level 2", host.Log);
				string prefs = host.Prefs();
				Assert.Contains("level\\u0022:2,", prefs);
				// The level-up's credit is read from the prefs: coins 20 to 120, cash 5 + 3 from
				// the claim to 10, and goodies 10 to 30.
				Assert.Contains("coins\\u0022:120,", prefs);
				Assert.Contains("cash\\u0022:10,", prefs);
				Assert.Contains("goodies\\u0022:30,", prefs);
			}
		}

		[Fact]
		public void ALevelUpLeftOpenAtQuitShowsAgainAtTheNextStartAndItsCollectCreditsOnce()
		{
			using(HostSession host = Start(kSave))
			{
				// The first run ends without collecting the level-up, so the session quits with it
				// still open.
				host.Run("tap SCUserInterfaceScene.ShowAchievementDialog;tap AchievementDialog.OnClaimButtonClick mClaimButton;tap EntityCollectionDialog.OnCollectButtonClick", "--api 22");
				// Coins still at 20 show that the open level-up had not credited before the quit.
				Assert.Contains("coins\\u0022:20,", host.Prefs());
				// The second run begins with a dump, so the level-up found here was restored at
				// the new start.
				string output = host.Run("show;tap LevelUpScene.OnCollectButtonClick", "--api 22");
				Assert.Contains("LevelUpScene(Clone)/m_DescriptionText: You reached level 2!\n", output);
				Assert.Contains("coins\\u0022:120,", host.Prefs());
				// A third start must neither show the screen again nor credit its coins a second
				// time.
				output = host.Run("wait 3;show", "--api 22");
				Assert.DoesNotContain("LevelUpScene", output);
				Assert.Contains("coins\\u0022:120,", host.Prefs());
			}
		}

		[Fact]
		public void WithTheXPPackActiveARewardAddsHalfMoreAndTwoLevelUpsFollowEachOther()
		{
			// 160 XP and Big Spender's 30 with the pack's 50% more: 205, past level 1's 50 and level 2's 200.
			using(HostSession host = Start(kSave.Replace("\"cash\": 5", "\"cash\": 70").Replace("\"xp\": 40", "\"xp\": 160")))
			{
				// The raised cash buys the XP booster pack, and the OK on the native alert
				// confirms the purchase.
				string output = host.Run("tap SCUserInterfaceScene.OnBoosterPackPanelTapped;tap BoosterPackDialog.OnTappedBuyButton;tap EtceteraAndroidManager.alertButtonClicked OK;key Escape"
					+ ";tap SCUserInterfaceScene.ShowAchievementDialog;tap AchievementDialog.OnClaimButtonClick mClaimButton;tap EntityCollectionDialog.OnCollectButtonClick"
					+ ";show;tap LevelUpScene.OnCollectButtonClick;wait 3;show;tap LevelUpScene.OnCollectButtonClick;wait 3;show", "--api 22");
				string[] shows = output.Split("> show");
				Assert.Contains("LevelUpScene(Clone)/m_DescriptionText: You reached level 2!\n", shows[1]);
				Assert.Contains("LevelUpScene(Clone)/m_DescriptionText: You reached level 3!\n", shows[2]);
				Assert.DoesNotContain("LevelUpScene", shows[3]);
				Assert.Contains("xp\\u0022:205,", host.Prefs());
				Assert.Contains("level\\u0022:3,", host.Prefs());
			}
		}

		[Fact]
		public void PlacingTablesUpToEachStarGoalOpensItsDialogAndTheStarsStay()
		{
			using(HostSession host = Start("{\"coins\": 1000}"))
			{
				const string kTable = "tap SCUserInterfaceScene.ShowTableSetScene;tap TableSetScene.BuyButtonTapped;";
				// The first dump follows one table, the second follows two, and the third follows
				// four. Tapping outside closes the first goal dialog before more tables are
				// bought.
				string output = host.Run(kTable + "show;" + kTable + "show;tap GoalAchievedDialog.OnOutsideTapped;wait 2;" + kTable + kTable + "show", "--api 22");
				string[] shows = output.Split("> show");
				Assert.DoesNotContain("GoalAchievedDialog", shows[1]);
				Assert.Contains("GoalAchievedDialog(Clone)/mDesc: Place 2 tables.\n", shows[2]);
				Assert.Contains("GoalAchievedDialog(Clone)/mStarText: 1\n", shows[2]);
				// The log confirms that the first goal dialog ran its animation to the end.
				Assert.Contains("Goal achievement animation ended: goal_table.png", host.Log);
				Assert.Contains("GoalAchievedDialog(Clone)/mDesc: Place 4 tables.\n", shows[3]);
				Assert.Contains("GoalAchievedDialog(Clone)/mStarText: 2\n", shows[3]);
				// Started again: the statue that two stars unlock can be bought.
				output = host.Run("tap SCUserInterfaceScene.ShowDecorativesScene;tap DecorativesScene.OnSelectedDecorativeTab 0;tap DecorativesScene.OnSelectedDecorativeSubTab 3"
					+ ";tap DecorativesScene.SelectedCoverFlowElementIndex 1;show", "--api 22");
				Assert.Contains("DecorativesScene(Clone)/mNameText: Statue\n", output);
				Assert.DoesNotContain("Unlocks at 2 stars", output);
				// The two stars reached also persist in the prefs as star_rating.
				Assert.Contains("star_rating\\u0022:2,", host.Prefs());
			}
		}

		[Fact]
		public void ARowShowsItsGroupsFirstAchievementNotClaimed()
		{
			// Tier 1 is reached and already rewarded, so the row moves on to tier 2 and its
			// progress of 20.
			string save = "{\"achievements\": {\"gc_big_spender_1\": {\"value\": 500, \"rewarded\": true}, \"gc_big_spender_2\": {\"value\": 20}}}";
			using(HostSession host = Start(save))
			{
				string output = host.Run("tap SCUserInterfaceScene.ShowAchievementDialog;show", "--api 22");
				Assert.Contains("mHeaderText: Bigger Spender\n", output);
				Assert.Contains("mProgressText: 20/2,000\n", output);
				Assert.DoesNotContain("mHeaderText: Big Spender\n", output);
			}
		}

		[Fact]
		public void ASecondClaimGrantsNothing()
		{
			using(HostSession host = Start(kSave.Replace("\"xp\": 40", "\"xp\": 0")))
			{
				// The second claim tap comes after the reward was collected, so it finds the
				// achievement already rewarded.
				host.Run("tap SCUserInterfaceScene.ShowAchievementDialog;tap AchievementDialog.OnClaimButtonClick mClaimButton"
					+ ";tap EntityCollectionDialog.OnCollectButtonClick;tap AchievementDialog.OnClaimButtonClick mClaimButton", "--api 22");
				// Split gives one more piece than there are matches, so a length of 2 means the
				// collection dialog was shown only once.
				Assert.Equal(2, host.Log.Split("Showing EntityCollectionDialog").Length);
				// 5 + 3 = 8 shows the cash reward was added a single time.
				Assert.Contains("cash\\u0022:8,", host.Prefs());
			}
		}

		[Fact]
		public void TheLevelUpCreditsOnce()
		{
			using(HostSession host = Start(kSave))
			{
				// HideDialog is called twice on the level-up, and the session waits 3 seconds for
				// the close to finish.
				host.Run("tap SCUserInterfaceScene.ShowAchievementDialog;tap AchievementDialog.OnClaimButtonClick mClaimButton"
					+ ";tap EntityCollectionDialog.OnCollectButtonClick;tap LevelUpScene.HideDialog x;tap LevelUpScene.HideDialog x;wait 3", "--api 22");
				// 100 coins and 2 cash from the level-up over the 20 coins and 8 cash after the
				// claim: 120 and 10, credited once.
				Assert.Contains("coins\\u0022:120,", host.Prefs());
				Assert.Contains("cash\\u0022:10,", host.Prefs());
			}
		}
	}
}
