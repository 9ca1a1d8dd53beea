/*
 * The first test drives a van's plot through a host script and reads the dumps and prefs. The
 * others start the game in-process and call the catering manager directly: they reset a truck,
 * start its order, and move the clock with EngineLoop.Step or HostSession.Frames. They then read
 * the dialog that SceneHandler holds for each dialog id. These in-process tests share one game
 * state, so each resets the truck it uses before starting.
 */
using StarChef;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>J25 catering orders: from a van's plot, and the rules of the bonus, the skip price and the collect.</summary>
	public class CateringTests
	{
		[Fact]
		public void AVansPlotListsTheOrderAndAContainerIsFilledFromCookedStock()
		{
			using(HostSession host = new HostSession())
			{
				// Plot 33 is unlocked and 7 Tomato Soups (recipe 2001) are in stock, which feeds
				// the "have 7, need /2" container.
				host.Save("{\"coins\": 300, \"terrain_unlocks\": {\"33\": 1}, \"recipes\": {\"2001\": 7}}");
				string output = host.Run("tap SCTileMapScene.OnTerrainPlotTapped 33;show;tap CateringOrderScene.OnContainerTapped 0"
					+ ";tap CateringContainerCollectScene.OnOutsideTapped;wait 2;tap \"CateringOrderListItem@Pasta.OnItemTapped\";tap CateringOrderScene.OnContainerTapped 0;show", "--api 22");
				string[] shows = output.Split("> show");
				Assert.Contains("CateringOrderScene(Clone)/mHeaderText: Park picnic\n", shows[1]);
				Assert.Contains("mListContent/Tomato Soup/mFillCountPress: 0/3\n", shows[1]);
				Assert.Contains("mListContent/Pasta/mFillCount: 0/3\n", shows[1]);
				Assert.Contains("mContainerOne/mHaveText: 7\n", shows[1]);
				Assert.Contains("mContainerOne/mNeedText: /2\n", shows[1]);
				// The soup's first container took 2 servings; no pasta is cooked, so the help alert shows.
				Assert.Contains("mListContent/Tomato Soup/mFillCount: 1/3\n", shows[2]);
				Assert.Contains("CateringHelpAlertDialog(Clone)/mHaveText: 0\n", shows[2]);
				Assert.Contains("CateringHelpAlertDialog(Clone)/mNeedText: /1\n", shows[2]);
				string prefs = host.Prefs();
				// Coins rise from 300 to 320 over the run, and the soup stock falls from 7 to 5
				// after one container of 2.
				Assert.Contains("coins\\u0022:320,", prefs);
				Assert.Contains("2001\\u0022:5", prefs);
			}
		}

		[Fact]
		public void TheBonusPaysForTheTimeLeftAndNothingAfterTheDeadline()
		{
			HostSession.StartInProcess();
			// Clearing truck 1's stored info lets StartOrderIfDue begin a new order from zero
			// elapsed time.
			SCCateringOrderManager.Instance.RemoveTruckInfoForId(1);
			SCCateringOrderManager.Instance.StartOrderIfDue(1);
			// 7200 s to run, 4200.5 gone: just under 3000 left, a coin a started minute and an XP a
			// started 5 minutes.
			EngineLoop.Step(4200.5f);
			HostSession.StartInProcess().ShowCateringBonusCollectionScene(1);
			CateringBonusCollectionDialog dialog = SceneHandler.Instance().GetDialogScene<CateringBonusCollectionDialog>((int)eDialogID.eDialogID_CateringBonusCollection);
			// 7200 - 4200.5 = 2999.5 s left: 2999.5 / 60 rounds up to 50 coins, and 2999.5 / 300
			// rounds up to 10 XP.
			Assert.Equal("50", dialog.mCoinValueBonusText.text);
			Assert.Equal("10", dialog.mXpValueBonusText.text);
			// 4200.5 + 4000 = 8200.5 s passes the 7200 s deadline, so rebuilding the dialog shows
			// no coin bonus.
			EngineLoop.Step(4000f);
			dialog.SetupScene();
			Assert.Equal("0", dialog.mCoinValueBonusText.text);
			Assert.True(SCCateringOrderManager.Instance.CheckIfXpRewarded(1));
			dialog.CloseTheDialog();
			// The frames let the dialog's close run through.
			HostSession.Frames(90);
		}

		[Fact]
		public void TheRestIsSkippedForTheCashOfItsTimeLeft()
		{
			HostSession.StartInProcess();
			SCCateringOrderManager.Instance.SendTruckToGetOrderForId(2);
			HostSession.StartInProcess().ShowCateringOrderScene(35);
			CateringCoolDownScene scene = SceneHandler.Instance().GetDialogScene<CateringCoolDownScene>((int)eDialogID.eDialogID_CateringCoolDown);
			// 3600 s of rest at 600 s a cash, then half of it.
			HostSession.Frames(2);
			// The two frames let the scene refresh: 3600 s / 600 = 6 cash, and after 1800 s more,
			// 1800 / 600 = 3.
			Assert.Equal("6", scene.mCashText.text);
			EngineLoop.Step(1800f);
			Assert.Equal("3", scene.mCashText.text);
			// Adding the difference sets cash to exactly 10 whatever it was, so the skip for 3
			// leaves 7.
			SCUserDetailsManager.Instance.AddToCashCount(10 - SCUserDetailsManager.Instance.GetCashCount());
			scene.SpeedUpBreak();
			Assert.Equal(7, SCUserDetailsManager.Instance.GetCashCount());
			HostSession.Frames(60);
			Assert.False(SCCateringOrderManager.Instance.IsTruckResting(2));
		}

		[Fact]
		public void AFinishedOrderPaysOnceEvenWhenCollectedTwice()
		{
			HostSession.StartInProcess();
			SCCateringOrderManager.Instance.RemoveTruckInfoForId(0);
			SCCateringOrderManager.Instance.StartOrderIfDue(0);
			foreach(int recipeId in new int[] { 2001, 2002 })
				for(int i = 0; i < 3; i++) SCCateringOrderManager.Instance.FillContainerForTruckId(0, recipeId, i);
			int coins = SCUserDetailsManager.Instance.GetCoinsCount();
			HostSession.StartInProcess().ShowCateringOrderScene(33);
			CateringCollectionScene scene = SceneHandler.Instance().GetDialogScene<CateringCollectionScene>((int)eDialogID.eDialogID_CateringCollection);
			scene.CloseDialog();
			scene.CloseDialog();
			HostSession.Frames(90);
			// The two CloseDialog calls add 300 coins together, not 600.
			Assert.Equal(coins + 300, SCUserDetailsManager.Instance.GetCoinsCount());
			// The bonus dialog is up and marked the XP given: the plot now goes straight to completion.
			HostSession.StartInProcess().ShowCateringOrderScene(33);
			Assert.Equal(coins + 300, SCUserDetailsManager.Instance.GetCoinsCount());
			Assert.NotNull(SceneHandler.Instance().GetDialogScene<CateringOrderCompletionDialog>((int)eDialogID.eDialogID_CateringOrderCompletion));
		}
	}
}
