using System;
using System.Collections.Specialized;
using StarChef;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>J26 the chef's challenge: from the host's start, and the rules of the counter's cap, the goal pick and the crop price.</summary>
	public class ChefChallengeTests
	{
		/// <summary>A save with the player's stock and hats, and the calendar on inDay with its days and goals.</summary>
		static void SaveCalendar(HostSession inHost, string inUserState, int inDay, string inDays, string inGoals)
		{
			long aStart = DateTimeOffset.UtcNow.ToUnixTimeSeconds() - (inDay - 1) * 86400L;
			string aCalendar = "{\"event\": 1, \"brief\": true, \"start\": " + aStart + ", \"goal_day\": " + inDay + ", \"days\": [" + inDays + "], \"goals\": [" + inGoals + "]}";
			inHost.Save(inUserState, aCalendar);
		}

		const string kRow = "ChefChallengeGoalScene(Clone)/mGoalListContent/ChefChallengeGoalListItem(Clone)/";

		[Fact]
		public void TheDaysGoalsTakeStockAndCashThenGiveChefHats()
		{
			using(HostSession host = new HostSession())
			{
				SaveCalendar(host, "{\"cash\": 100, \"recipes\": {\"2001\": 2}, \"ingredients\": {\"4101\": 10}}", 1,
					"{\"day\": 1, \"difficulty\": 3, \"hats\": 30}", "{\"type\": 1, \"id\": 2001, \"required\": 4}, {\"type\": 2, \"id\": 4101, \"required\": 3}");
				string output = host.Run("tap SCUserInterfaceScene.OnDailyCalendarButtonTapped;tap ChefsChallengeCalendarScene.OnTodayDateBlockTapped;show"
					+ ";tap ChefChallengeGoalListItem@Carrot.OnContributeButtonTapped;wait 2;tap \"ChefChallengeGoalListItem@Tomato Soup.OnContributeButtonTapped\";wait 2"
					+ ";tap \"ChefChallengeGoalListItem@Tomato Soup.OnContributeButtonTapped\";show;tap InstantDialog.OnInstantButtonTapped;tap InstantDialog.OnInstantButtonTapped;wait 2;show"
					+ ";tap ChefsChallengeGoalCompletedScene.OnClickGoalCompletedButton;wait 1;show", "--api 22");
				string[] shows = output.Split("> show");
				// Two soups held of four asked; ten carrots held, three asked: the counter stops at three.
				Assert.Contains(kRow + "mFillCount: 0/4\n", shows[1]);
				Assert.Contains(kRow + "mCounterElement/m_CountText: x2\n", shows[1]);
				Assert.Contains(kRow + "mCounterElement/m_CountText: x3\n", shows[1]);
				// Two soups more than held: the instant dialog prices the two missing.
				Assert.Contains(kRow + "mFillCount: 2/4\n", shows[2]);
				Assert.Contains("mInstantDialogItemPrefab(Clone)/mNeedCount: /2\n", shows[2]);
				Assert.Contains("ChefsChallengeGoalCompletedScene(Clone)/mGoalCmpltdColTxt: +30\n", shows[3]);
				Assert.Contains("DateBlock1/mDateBlockDateText: 1 done\n", shows[4]);
				string prefs = host.Prefs();
				Assert.Contains("chef_hats\\u0022:{\\u00221\\u0022:30}", prefs);
				Assert.Contains("ingredients\\u0022:{\\u00224101\\u0022:7}", prefs);
				Assert.Contains("cash\\u0022:94,", prefs);
			}
		}

		[Fact]
		public void TheCropBundleCostsThePreviousRewardDaysHatsAndAQuarter()
		{
			using(HostSession host = new HostSession())
			{
				// Day 1 (a reward day) gave 40 hats; day 2's bundle costs 40 + 25% = 50.
				SaveCalendar(host, "{\"chef_hats\": {\"1\": 45}}", 2, "{\"day\": 1, \"status\": 1, \"hats\": 40}", "");
				string output = host.Run("tap SCUserInterfaceScene.OnDailyCalendarButtonTapped;tap ChefsChallengeCalendarScene.OnKeyButtonTapped;show"
					+ ";tap ChefChallengeRedeemCropRewardDialog.OnCollectButtonTapped;show", "--api 22");
				string[] shows = output.Split("> show");
				Assert.Contains("ChefChallengeRedeemCropRewardDialog(Clone)/mCollectText: 50\n", shows[1]);
				Assert.Contains("ChefChallengeRedeemCropRewardDialog(Clone)/mDescText: Get Carrot x5 for chef hats\n", shows[1]);
				// 45 hats are too few: the store opens over the bundle, which stays.
				Assert.Contains("InAppScene(Clone)", shows[2]);
				Assert.Contains("ChefChallengeRedeemCropRewardDialog(Clone)/mCollectText: 50\n", shows[2]);
			}
			using(HostSession host = new HostSession())
			{
				// Taken once, the bundle is not offered again, nor after a restart.
				SaveCalendar(host, "{\"chef_hats\": {\"1\": 100}, \"ingredients\": {\"4101\": 10}}", 2, "{\"day\": 1, \"status\": 1, \"hats\": 40}, {\"day\": 2}", "");
				host.Run("tap SCUserInterfaceScene.OnDailyCalendarButtonTapped;tap ChefsChallengeCalendarScene.OnKeyButtonTapped;tap ChefChallengeRedeemCropRewardDialog.OnCollectButtonTapped;wait 2", "--api 22");
				string output = host.Run("tap SCUserInterfaceScene.OnDailyCalendarButtonTapped;tap ChefsChallengeCalendarScene.OnKeyButtonTapped;show", "--api 22");
				Assert.Contains("ChefsChallengeCalendarScene(Clone)/mHeaderText", output);
				Assert.DoesNotContain("Crop bundle", output);
				Assert.DoesNotContain("ChefChallengeRedeemCropRewardDialog", output);
				Assert.Contains("chef_hats\\u0022:{\\u00221\\u0022:50}", host.Prefs());
				Assert.Contains("ingredients\\u0022:{\\u00224101\\u0022:15}", host.Prefs());
			}
		}

		[Fact]
		public void EveryDaysCropGoalAsksForACrop()
		{
			using(HostSession host = new HostSession())
			{
				// Six days of goals at level 1, where the carrot is the only crop beside soil, a farm table and an apple tree.
				string day = "tap SCUserInterfaceScene.ShowChefChallengeGoalScene;show;key Escape;wait 86400;";
				string output = host.Run("wait 5;" + string.Concat(System.Linq.Enumerable.Repeat(day, 6)), "--api 22");
				Assert.Equal(6, output.Split(kRow + "mRecipeName: Carrot\n").Length - 1);
			}
		}

		[Fact]
		public void TheCounterStopsAtItsMaximum()
		{
			CounterElement counter = new GameObject("Counter").AddComponent<CounterElement>();
			counter.SetMaxCount(6);
			counter.SetMinCount(1);
			counter.SetCount(9);
			Assert.Equal(6, counter.GetCount());
			Assert.False(counter.m_PlusButton.interactable);
		}

		[Fact]
		public void AfterEnoughEasyDaysTheGoalIsHardAndAfterHardDaysItIsEasy()
		{
			OrderedDictionary easyDays = new OrderedDictionary();
			for(int day = 1; day <= 5; day++) easyDays[(object)day] = 1;
			Assert.Equal(4, SCDailyCalendarUtilManager.Instance.GetNextGoalDifficulty(easyDays));
			OrderedDictionary hardDays = new OrderedDictionary();
			hardDays[(object)1] = 1;
			hardDays[(object)2] = 4;
			hardDays[(object)3] = 4;
			int difficulty = SCDailyCalendarUtilManager.Instance.GetNextGoalDifficulty(hardDays);
			Assert.InRange(difficulty, 1, 2);
		}
	}
}
