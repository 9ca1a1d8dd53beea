/*
 * Checks buying appliances, tables and staff from the host's start. Each test saves a player
 * state, runs the host in its own process with typed commands, and reads back three things: the
 * texts printed at each show, the game's log from standard error, and the saved prefs. A second
 * Run on the same HostSession reuses its save folder, so it starts from what the first run saved;
 * that is how the restart tests work. kHud is the path the shop scenes' texts are printed under.
 * Prices are read back from the saved coins and cash: a wooden table costs 100, the Fryer 600 on
 * sale, and a cook 500 coins.
 */
using Xunit;

namespace Tests
{
	/// <summary>J15 appliances, J16 tables, J17 staff: from the host's start.</summary>
	public class ShopTests
	{
		const string kHud = "SCMainScene/SCUserInterfaceScene(Clone)/";

		[Fact]
		public void AnApplianceOnSaleIsBoughtToItsMaximumAndItsDeliveryIsFinishedWithCash()
		{
			using(HostSession host = new HostSession())
			{
				// 5 cash is enough for the delivery's instant price of 4.
				host.Save("{\"cash\": 5, \"coins\": 2000}");
				// The bought Fryer becomes game object 2, the first object placed. After 120
				// seconds of its delivery, tapping it opens the delivery status, whose instant
				// button is tapped twice.
				string output = host.Run("tap SCUserInterfaceScene.ShowApplianceScene;show;tap ApplianceScene.BuyButtonTapped;tap SCUserInterfaceScene.ShowApplianceScene;show;key Escape"
					+ ";wait 120;tap SCTileMapScene.OnGameObjectTapped 2;show;tap ApplianceDeliveryStatusScene.OnInstantDeliveryButtonTapped;tap ApplianceDeliveryStatusScene.OnInstantDeliveryButtonTapped"
					+ ";tap SCTileMapScene.OnGameObjectTapped 2", "--api 22");
				string[] shows = output.Split("> show");
				const string kScene = kHud + "ApplianceScene(Clone)/";
				Assert.Contains(kScene + "mNameText: Fryer\n", shows[1]);
				Assert.Contains(kScene + "mCountText: 0/1\n", shows[1]);
				// 25% off 800 coins.
				Assert.Contains(kScene + "mOfferSaleUIOffValText: 600\n", shows[1]);
				Assert.Contains(kScene + "mCountText: 1/1\n", shows[2]);
				Assert.Contains(kScene + "mBoughtBtnText: Bought\n", shows[2]);
				// About 480 s left, at 120 s a cash.
				Assert.Contains("ApplianceDeliveryStatusScene(Clone)/m_TimeRemainingText: 7m 5", shows[3]);
				Assert.Contains("ApplianceDeliveryStatusScene(Clone)/m_InsantDeliverText: 4\n", shows[3]);
				// Delivered: the station now opens its recipes.
				Assert.Contains("Showing RecipeCookScene", host.Log.Substring(host.Log.IndexOf("Showing ApplianceDeliveryStatusScene")));
				// 2000 coins less the 600 sale price, and 5 cash less the 4 for instant delivery.
				Assert.Contains("cash\\u0022:1,\\u0022coins\\u0022:1400,", host.Prefs());
			}
			using(HostSession host = new HostSession())
			{
				// 3 cash is short of the 4 the instant delivery costs, so the cash shop opens
				// instead.
				host.Save("{\"cash\": 3, \"coins\": 600}");
				string output = host.Run("tap SCUserInterfaceScene.ShowApplianceScene;tap ApplianceScene.BuyButtonTapped;wait 120;tap SCTileMapScene.OnGameObjectTapped 2"
					+ ";tap ApplianceDeliveryStatusScene.OnInstantDeliveryButtonTapped;show", "--api 22");
				Assert.Contains(kHud + "InAppScene(Clone)/mHeaderText: Cash\n", output);
			}
		}

		[Fact]
		public void ATableIsPlacedAndGardenTablesWaitForTheGardenPlot()
		{
			using(HostSession host = new HostSession())
			{
				host.Save("{\"coins\": 100}");
				// Entity 1101 is the wooden table the test buys; the log records where it was
				// placed.
				string output = host.Run("tap SCUserInterfaceScene.ShowTableSetScene;show;tap TableSetScene.BuyButtonTapped;tap SCUserInterfaceScene.ShowTableSetScene;show", "--api 22");
				string[] shows = output.Split("> show");
				Assert.Contains(kHud + "TableSetScene(Clone)/mSceneNameText: Wooden Table\n", shows[1]);
				Assert.Contains(kHud + "TableSetScene(Clone)/mSceneMaxValueText: 0/4\n", shows[1]);
				Assert.Contains("Placed game object 2 of entity 1101", host.Log);
				Assert.Contains(kHud + "TableSetScene(Clone)/mSceneMaxValueText: 1/4\n", shows[2]);
				// 100 coins, spent on one wooden table.
				Assert.Contains("coins\\u0022:0,", host.Prefs());
				// The same host runs again from the first run's save, in which the garden plot is
				// not built.
				output = host.Run("tap SCUserInterfaceScene.ShowTableSetScene;tap TableSetScene.OnClickGardenTableTab;show", "--api 22");
				Assert.Contains(kHud + "TableSetScene(Clone)/mSceneLockedText: Unlocks at level 99\n", output);
			}
			using(HostSession host = new HostSession())
			{
				// The garden restaurant (plot 20) is built.
				host.Save("{\"terrain_unlocks\": {\"20\": 1}}");
				// With the plot built, the garden tab offers its table for 150 coins.
				string output = host.Run("tap SCUserInterfaceScene.ShowTableSetScene;tap TableSetScene.OnClickGardenTableTab;show", "--api 22");
				Assert.Contains(kHud + "TableSetScene(Clone)/mSceneBuyButtonText: 150\n", output);
				Assert.DoesNotContain("mSceneLockedText", output);
			}
		}

		[Fact]
		public void APurchaseShortOfCoinsLockedOrAtItsMaximumPlacesNothingAndTakesNothing()
		{
			using(HostSession host = new HostSession())
			{
				// 100 coins for the Fryer's 600: the dialog offers cash for the 500 missing; the locked Grill is refused.
				host.Save("{\"coins\": 100}");
				string output = host.Run("tap SCUserInterfaceScene.ShowApplianceScene;tap Button@mOfferSaleUIBuy.Press;show;key Escape"
					+ ";tap SCUserInterfaceScene.ShowApplianceScene;tap CoverFlowElement.CoverFlowSlideToIndex 1 1;show;tap ApplianceScene.BuyButtonTapped", "--api 22");
				string[] shows = output.Split("> show");
				Assert.Contains(kHud + "OutOfCurrencyDialog(Clone)/mReqItemCount: 500\n", shows[1]);
				Assert.Contains(kHud + "ApplianceScene(Clone)/mNameText: Grill\n", shows[2]);
				Assert.Contains("Entity 3102 not placed", host.Log);
				// No entity whose id begins with 310 is placed, so neither appliance was bought.
				Assert.DoesNotContain("of entity 310", host.Log);
				Assert.Contains("coins\\u0022:100,", host.Prefs());
			}
			using(HostSession host = new HostSession())
			{
				// Coins for five wooden tables; the limit is four.
				host.Save("{\"coins\": 500}");
				host.Run("tap SCUserInterfaceScene.ShowTableSetScene;tap TableSetScene.BuyButtonTapped;tap SCUserInterfaceScene.ShowTableSetScene;tap TableSetScene.BuyButtonTapped"
					+ ";tap SCUserInterfaceScene.ShowTableSetScene;tap TableSetScene.BuyButtonTapped;tap SCUserInterfaceScene.ShowTableSetScene;tap TableSetScene.BuyButtonTapped"
					+ ";tap SCUserInterfaceScene.ShowTableSetScene;tap TableSetScene.BuyButtonTapped", "--api 22");
				// Splitting at the phrase gives one piece more than the number of times it
				// appears. Four tables are placed and the fifth is refused, leaving 500 less 400.
				Assert.Equal(4, host.Log.Split("of entity 1101").Length - 1);
				Assert.Contains("Entity 1101 not placed", host.Log);
				Assert.Contains("coins\\u0022:100,", host.Prefs());
			}
		}

		[Fact]
		public void WhatWasBoughtHiredAndCookedStandsAgainAtTheNextStart()
		{
			using(HostSession host = new HostSession())
			{
				host.Save("{\"cash\": 30, \"coins\": 1200, \"ingredients\": {\"4001\": 2, \"4002\": 1}}");
				// One run buys the Fryer on sale and a table, hires a cook with the instant tapped
				// twice, and starts a dish at game object 1. The next run is a new process on the
				// same save.
				host.Run("tap SCUserInterfaceScene.ShowApplianceScene;tap Button@mOfferSaleUIBuy.Press;tap SCUserInterfaceScene.ShowTableSetScene;tap TableSetScene.BuyButtonTapped"
					+ ";tap SCUserInterfaceScene.ShowStaffsScene eSCStaffsTabPurchase;tap StaffsScene.OnClickBuyButton;tap InstantDialog.OnInstantButtonTapped;tap InstantDialog.OnInstantButtonTapped"
					+ ";tap SCTileMapScene.OnGameObjectTapped 1;tap RecipeCookScene.HandleButtonAction 2", "--api 22");
				// 70 seconds of waiting pass before the stove is tapped again.
				string output = host.Run("tap SCUserInterfaceScene.ShowApplianceScene;show;key Escape;tap SCUserInterfaceScene.ShowTableSetScene;show;key Escape"
					+ ";tap SCUserInterfaceScene.ShowStaffsScene eSCStaffsTabPurchase;show;key Escape;wait 70;tap SCTileMapScene.OnGameObjectTapped 1;show", "--api 22");
				string[] shows = output.Split("> show");
				Assert.Contains(kHud + "ApplianceScene(Clone)/mCountText: 1/1\n", shows[1]);
				Assert.Contains(kHud + "TableSetScene(Clone)/mSceneMaxValueText: 1/4\n", shows[2]);
				Assert.Contains(kHud + "StaffsScene(Clone)/mHiredText: Hired\n", shows[3]);
				// The soup begun before the restart is ready.
				Assert.Contains("m_DishReadyText: Dish ready!\n", shows[4]);
				// 30 cash less the cook's 20 for instant hiring, and 1200 coins less 600, 100 and
				// 500.
				Assert.Contains("cash\\u0022:10,\\u0022coins\\u0022:0,", host.Prefs());
			}
		}

		[Fact]
		public void TheThirdWaiterIsHiredBesideTwoTablesAndStaysHired()
		{
			using(HostSession host = new HostSession())
			{
				host.Save("{\"coins\": 1200}");
				// Opens the boosters tab, slides the cover flow to the third waiter at index 2,
				// and waits one second before what follows.
				const string kWaiter = "tap SCUserInterfaceScene.ShowStaffsScene eSCStaffsTabBoosters;tap CoverFlowElement.CoverFlowSlideToIndex 2 1;wait 1";
				// Two tables come first, for 200 coins; the waiter then takes the remaining 1000.
				host.Run("tap SCUserInterfaceScene.ShowTableSetScene;tap TableSetScene.BuyButtonTapped;tap SCUserInterfaceScene.ShowTableSetScene;tap TableSetScene.BuyButtonTapped;" + kWaiter + ";tap StaffsScene.OnClickBuyButton", "--api 22");
				// A second process on the same save shows the waiter as hired, with no buy button.
				string output = host.Run(kWaiter + ";show", "--api 22").Split("> show")[1];
				Assert.Contains(kHud + "StaffsScene(Clone)/mNameText: Third Waiter\n", output);
				Assert.Contains(kHud + "StaffsScene(Clone)/mHiredText: Hired\n", output);
				Assert.DoesNotContain("mBuyButtonText", output);
				Assert.Contains("coins\\u0022:0,", host.Prefs());
			}
		}

		[Fact]
		public void CooksAreHiredAtOnceForCashAndSkatesCostChefHats()
		{
			using(HostSession host = new HostSession())
			{
				host.Save("{\"cash\": 30, \"coins\": 2000, \"chef_hats\": {\"1\": 5}}");
				// The cook is bought while five dishes are still to cook, so its instant price is
				// the full 20 cash. The plus button raises speedy service to 20 servings before it
				// is bought with chef hats.
				string output = host.Run("tap SCUserInterfaceScene.ShowStaffsScene eSCStaffsTabPurchase;show;tap StaffsScene.OnClickBuyButton;show"
					+ ";tap InstantDialog.OnInstantButtonTapped;tap InstantDialog.OnInstantButtonTapped"
					+ ";tap SCUserInterfaceScene.ShowStaffsScene eSCStaffsTabBoosters;tap StaffsScene.OnClickPlusButton;show;tap StaffsScene.OnClickBuyButton;show", "--api 22");
				string[] shows = output.Split("> show");
				Assert.Contains(kHud + "StaffsScene(Clone)/mRequiredText: Cook 5 more dishes on the stove\n", shows[1]);
				// Five dishes still to cook: the full 20 cash.
				Assert.Contains(kHud + "InstantDialog(Clone)/mSpendItemCountText: 20\n", shows[2]);
				// The hired cook is placed as game object 2, of entity 6001.
				Assert.Contains("Placed game object 2 of entity 6001", host.Log);
				// 20 servings: 2 hats for the first 10, 2 more for the next.
				Assert.Contains(kHud + "StaffsScene(Clone)/mSpeedyCountText: x20\n", shows[3]);
				Assert.Contains(kHud + "StaffsScene(Clone)/mSpeedUpHatText: 4\n", shows[3]);
				Assert.Contains(kHud + "SpeedyServiceActive(Clone)/mDescriptionText: Speedy service is active for 20 servings.\n", shows[4]);
				string prefs = host.Prefs();
				// 30 cash less 20, 2000 coins less 500, 5 hats less 4, and 20 servings of speedy
				// service.
				Assert.Contains("cash\\u0022:10,\\u0022coins\\u0022:1500,", prefs);
				Assert.Contains("chef_hats\\u0022:{\\u00221\\u0022:1}", prefs);
				Assert.Contains("speedy_service\\u0022:20", prefs);
			}
		}
	}
}
