/*
 * Drives the backyard shop and the decoratives shop through a separate game process. It checks the
 * dumped texts, what the log says was placed or removed, and the coins, goodies and cash saved
 * afterwards. Each test writes its own save first, so each starts from known funds.
 */
using Xunit;

namespace Tests
{
	/// <summary>J18 decoratives, J19 backyard items: from the HUD's shop.</summary>
	public class DecorTests
	{
		/// <summary>
		/// Path prefix of a backyard shop cell in the dump; assertions append the field name and
		/// its text.
		/// </summary>
		const string kBackyard = "SCMainScene/SCUserInterfaceScene(Clone)/BackyardItemsScene(Clone)/mScrollRectContentView/mScrollRectItemPrefab(Clone)/";

		[Fact]
		public void BackyardItemsAreBoughtUpToTheirLimitAndALockedTreeSaysItsLevel()
		{
			using(HostSession host = new HostSession())
			{
				// Coins for two soils (limit 2), goodies for one apple tree (limit 1).
				host.Save("{\"coins\": 100, \"goodies\": 30}");
				// The shop is reopened before each purchase, the third soil tap tests the limit,
				// and tab 1 holds the trees.
				string output = host.Run("tap SCUserInterfaceScene.ShowBackyardItemsScene;show;tap BackyardItemScrollViewCell@Soil.OnBuyButtonClick"
					+ ";tap SCUserInterfaceScene.ShowBackyardItemsScene;tap BackyardItemScrollViewCell@Soil.OnBuyButtonClick"
					+ ";tap SCUserInterfaceScene.ShowBackyardItemsScene;tap BackyardItemScrollViewCell@Soil.OnBuyButtonClick;show"
					+ ";tap BackyardItemsScene.OnTabSelected 1;tap \"BackyardItemScrollViewCell@Apple Tree.OnBuyButtonClick\""
					+ ";tap SCUserInterfaceScene.ShowBackyardItemsScene;tap BackyardItemsScene.OnTabSelected 1;tap \"BackyardItemScrollViewCell@Orange Tree.OnBuyButtonClick\";show", "--api 22");
				string[] shows = output.Split("> show");
				Assert.Contains(kBackyard + "mItemSoilMaxLimit: /2\n", shows[1]);
				// 100 coins at 50 a soil buy exactly the two the limit allows.
				Assert.Contains(kBackyard + "mItemCoinsCount: 50\n", shows[1]);
				Assert.Contains(kBackyard + "mItemGoodiesCount: 20\n", shows[1]);
				// At the limit the price is gone and a tap buys nothing.
				Assert.Contains(kBackyard + "mItemSoilLimit: 2\n", shows[2]);
				Assert.Contains(kBackyard + "mMaxLimitRecahed(Clone): Highest limit reached\n", shows[2]);
				// Splitting on the text and subtracting one counts its occurrences: two
				// placements, none for the third tap.
				Assert.Equal(2, host.Log.Split("of entity 7001").Length - 1);
				Assert.Contains("Placed game object 4 of entity 7003", host.Log);
				Assert.Contains(kBackyard + "mItemUnlock(Clone): Unlocks at level 6\n", shows[3]);
				// The locked tree is never placed, so no log line names its entity.
				Assert.DoesNotContain("of entity 7004", host.Log);
				Assert.Contains("coins\\u0022:0,", host.Prefs());
				Assert.Contains("goodies\\u0022:0,", host.Prefs());
			}
		}

		[Fact]
		public void DecorativesOpenOnTheWallAndTheSaleBuyPlacesThePalm()
		{
			using(HostSession host = new HostSession())
			{
				const string kScene = "SCMainScene/SCUserInterfaceScene(Clone)/DecorativesScene(Clone)/";
				host.Save("{\"coins\": 100}");
				// Opens on the wall tab and moves to sub-tab 3, where the palm's sale shows. It
				// buys through the sale button, then reopens on tab 1.
				string output = host.Run("tap SCUserInterfaceScene.ShowDecorativesScene;wait 1;show;tap DecorativesScene.OnSelectedDecorativeSubTab 3;wait 1;show"
					+ ";tap Button@mOfferSaleUIBuy.Press;tap SCUserInterfaceScene.ShowDecorativesScene;tap DecorativesScene.OnSelectedDecorativeTab 1;wait 1;show", "--api 22");
				string[] shows = output.Split("> show");
				Assert.Contains(kScene + "mNameText: Window\n", shows[1]);
				Assert.Contains(kScene + "mBuyButtonText: 200\n", shows[1]);
				Assert.Contains(kScene + "mNameText: Palm\n", shows[2]);
				Assert.Contains(kScene + "mOfferSaleUIOffVal: 80\n", shows[2]);
				// The sale purchase places a game object on the map at once, and the log reports
				// it.
				Assert.Contains("Placed game object 2 of entity 10201", host.Log);
				Assert.Contains(kScene + "mNameText: Shelf\n", shows[3]);
				// The palm's sale price, 80 of its 100 coins.
				Assert.Contains("coins\\u0022:20,", host.Prefs());
			}
		}

		[Fact]
		public void TheBoardSubTabListsTheThreeBoardsAndTheGrandBoardIsBoughtInPlaceOfTheBasicOne()
		{
			using(HostSession host = new HostSession())
			{
				const string kScene = "SCMainScene/SCUserInterfaceScene(Clone)/DecorativesScene(Clone)/";
				host.Save("{\"coins\": 1000}");
				// Sub-tab 4 lists the boards. Sliding the cover flow to indexes 1 and 2 shows the
				// next two, and the buy button is then pressed on the grand board.
				string output = host.Run("tap SCUserInterfaceScene.ShowDecorativesScene;wait 1;tap DecorativesScene.OnSelectedDecorativeSubTab 4;wait 1;show"
					+ ";tap CoverFlowElement.CoverFlowSlideToIndex 1 1;wait 1;show;tap CoverFlowElement.CoverFlowSlideToIndex 2 1;wait 1;show;tap DecorativesScene.OnClickBuyButton 0", "--api 22");
				string[] shows = output.Split("> show");
				Assert.DoesNotContain("Exception", host.Log);
				// The basic board stands: it is placed, not bought.
				Assert.Contains(kScene + "mNameText: Basic Board\n", shows[1]);
				Assert.Contains(kScene + "mBuyButtonText: Place\n", shows[1]);
				Assert.Contains(kScene + "mNameText: Advanced Board\n", shows[2]);
				Assert.Contains(kScene + "mNameText: Grand Board\n", shows[3]);
				Assert.Contains(kScene + "mBuyButtonText: 600\n", shows[3]);
				// Buying removes the standing board, so the log reports it terminated, and 1000
				// less 600 leaves 400 coins.
				Assert.Contains("Terminated game object 10086 of entity 10086", host.Log);
				Assert.Contains("coins\\u0022:400,", host.Prefs());
				// An empty script only restarts the game on the same save, showing that the new
				// board is placed from the saved state and the old one no longer appears.
				host.Run("", "--api 22");
				Assert.Contains("Placed game object 2 of entity 10185", host.Log);
				Assert.DoesNotContain("of entity 10086", host.Log);
			}
		}

		[Fact]
		public void LuckyClockPaysItsCashOnceAfterItsHourAndThenCountsDownANewHour()
		{
			using(HostSession host = new HostSession())
			{
				host.Save("{\"coins\": 300, \"cash\": 5}");
				// Buys the clock from sub-tab 2, then taps it halfway through its hour, again once
				// the hour has passed, and once more right after.
				string output = host.Run("tap SCUserInterfaceScene.ShowDecorativesScene;wait 1;tap DecorativesScene.OnSelectedDecorativeSubTab 2;wait 1;tap DecorativesScene.OnClickBuyButton 0"
					+ ";wait 1800;tap SCTileMapScene.OnGameObjectTapped 2;wait 1;show;key Escape;wait 1800;tap SCTileMapScene.OnGameObjectTapped 2;wait 1;show"
					+ ";tap SCTileMapScene.OnGameObjectTapped 2;wait 1;show", "--api 22");
				string[] shows = output.Split("> show");
				// Halfway through the hour the clock holds 5 of its 10 cash.
				Assert.Contains("SplDecorativeStatusScene(Clone)/m_Tags/m_CurrencyText: 5/10\n", shows[1]);
				// The tap after the full hour collects instead of opening the status scene.
				Assert.DoesNotContain("SplDecorativeStatusScene", shows[2]);
				// A new hour has started, with 59 minutes left and nothing held.
				Assert.Contains("m_Tags/m_TimeRemainingText: 59m ", shows[3]);
				Assert.Contains("m_Tags/m_CurrencyText: 0/10\n", shows[3]);
				// The saved 5 cash plus the clock's 10 make 15.
				Assert.Contains("cash\\u0022:15,", host.Prefs());
				// A tap in a fresh run right after collecting adds nothing, so cash stays at 15.
				host.Run("tap SCTileMapScene.OnGameObjectTapped 2", "--api 22");
				Assert.Contains("cash\\u0022:15,", host.Prefs());
			}
		}
	}
}
