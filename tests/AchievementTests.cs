using Xunit;

namespace Tests
{
	/// <summary>J9 achievements and J10 goals and level up: from the host's start, and their rules.</summary>
	public class AchievementTests
	{
		// A completed, unclaimed coins achievement; 40 XP, 10 short of level 1's goal.
		const string kSave = "{\"cash\": 5, \"coins\": 20, \"goodies\": 10, \"xp\": 40, "
			+ "\"achievements\": {\"ach_serve_1\": {\"value\": 3}, \"ach_coins_1\": {\"value\": 1200}}}";

		static HostSession Start(string inSave)
		{
			HostSession host = new HostSession();
			host.Save(inSave);
			return host;
		}

		[Fact]
		public void AchievementsListGroupsAndAClaimCreditsCashAndXP()
		{
			using(HostSession host = Start(kSave.Replace("\"xp\": 40", "\"xp\": 0")))
			{
				string output = host.Run("tap SCUserInterfaceScene.ShowAchievementDialog;show;tap AchievementDialog.OnClaimButtonClick mClaimButton;show"
					+ ";tap EntityCollectionDialog.OnCollectButtonClick;show;tap AchievementDialog.OnGCButtonClick", "--api 22");
				string[] shows = output.Split("> show");
				Assert.Contains("mHeaderText: Waiter\n", shows[1]);
				Assert.Contains("mProgressText: 3/10\n", shows[1]);
				Assert.Contains("mHeaderText: Saver\n", shows[1]);
				Assert.Contains("EntityCollectionDialog(Clone)/mRewardList/Reward12007: +3 Cash\n", shows[2]);
				Assert.Contains("EntityCollectionDialog(Clone)/mRewardList/Reward12010: +30 XP\n", shows[2]);
				Assert.Contains("mHeaderText: Banker\n", shows[3]);
				Assert.DoesNotContain("Saver", shows[3]);
				Assert.Contains("PlayGamesPlatform: showing achievements of local_player", host.Log);
				Assert.Contains("cash\\u0022:8,", host.Prefs());
				Assert.Contains("xp\\u0022:30,", host.Prefs());
			}
		}

		[Fact]
		public void EnoughXPOpensLevelUpWhoseCollectCreditsAndAStarGoalHandsOverToTheHud()
		{
			using(HostSession host = Start(kSave))
			{
				string output = host.Run("tap SCUserInterfaceScene.ShowAchievementDialog;tap AchievementDialog.OnClaimButtonClick mClaimButton"
					+ ";tap EntityCollectionDialog.OnCollectButtonClick;tap LevelUpListItem.OnPointerDown;show;tap LevelUpScene.OnCollectButtonClick;wait 3;show"
					+ ";tap SCUserInterfaceScene.ShowGoalAchievedDialog goal_table.png table_type 4 \"\";show;tap GoalAchievedDialog.OnOutsideTapped;wait 2", "--api 22");
				string[] shows = output.Split("> show");
				Assert.Contains("LevelUpScene(Clone)/m_DescriptionText: You reached level 2!\n", shows[1]);
				Assert.Contains("m_itemDetail/m_ItemNameOrReward: + 2\n", shows[1]);
				Assert.DoesNotContain("LevelUpScene", shows[2]);
				Assert.Contains("Restaurant at level 2", host.Log);
				Assert.Contains("GoalAchievedDialog(Clone)/mDesc: Place 4 tables.\n", shows[3]);
				Assert.Contains("Goal achievement animation ended: goal_table.png", host.Log);
				string prefs = host.Prefs();
				Assert.Contains("level\\u0022:2,", prefs);
				Assert.Contains("coins\\u0022:120,", prefs);
				Assert.Contains("cash\\u0022:10,", prefs);
				Assert.Contains("goodies\\u0022:30,", prefs);
			}
		}

		[Fact]
		public void ARowShowsItsGroupsFirstAchievementNotClaimed()
		{
			string save = "{\"achievements\": {\"ach_serve_1\": {\"value\": 10, \"rewarded\": true}, \"ach_serve_2\": {\"value\": 20}}}";
			using(HostSession host = Start(save))
			{
				string output = host.Run("tap SCUserInterfaceScene.ShowAchievementDialog;show", "--api 22");
				Assert.Contains("mHeaderText: Head Waiter\n", output);
				Assert.Contains("mProgressText: 20/50\n", output);
				Assert.DoesNotContain("mHeaderText: Waiter\n", output);
			}
		}

		[Fact]
		public void ASecondClaimGrantsNothing()
		{
			using(HostSession host = Start(kSave.Replace("\"xp\": 40", "\"xp\": 0")))
			{
				host.Run("tap SCUserInterfaceScene.ShowAchievementDialog;tap AchievementDialog.OnClaimButtonClick mClaimButton"
					+ ";tap EntityCollectionDialog.OnCollectButtonClick;tap AchievementDialog.OnClaimButtonClick mClaimButton", "--api 22");
				Assert.Equal(2, host.Log.Split("Showing EntityCollectionDialog").Length);
				Assert.Contains("cash\\u0022:8,", host.Prefs());
			}
		}

		[Fact]
		public void TheLevelUpCreditsOnce()
		{
			using(HostSession host = Start(kSave))
			{
				host.Run("tap SCUserInterfaceScene.ShowAchievementDialog;tap AchievementDialog.OnClaimButtonClick mClaimButton"
					+ ";tap EntityCollectionDialog.OnCollectButtonClick;tap LevelUpScene.HideDialog x;tap LevelUpScene.HideDialog x;wait 3", "--api 22");
				Assert.Contains("coins\\u0022:120,", host.Prefs());
				Assert.Contains("cash\\u0022:10,", host.Prefs());
			}
		}
	}
}
