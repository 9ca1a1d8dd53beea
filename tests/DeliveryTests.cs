/*
 * Tests the wine counter and the call booth. Scripted host runs check dumps, log lines and saved
 * currencies. In-process tests call the counter and order scenes directly and compare their money
 * arithmetic with values read back from the game.
 */
using StarChef;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>J23 wine counter and J24 call booth: from the host's start, then the rules they rest on.</summary>
	public class DeliveryTests
	{
		/// <summary>
		/// Path prefix of the counter's first fruit slot in the dump.
		/// </summary>
		const string kSlot = "WineCounterUIScene(Clone)/mScrollRectContentView/mFruitFillViewGORef(Clone)/";

		[Fact]
		public void TheCounterUnlocksASlotForCashAndPaysTheSuppliedTomatoesWithTheLevelBonus()
		{
			using(HostSession host = new HostSession())
			{
				host.Save("{\"cash\": 100, \"coins\": 300, \"ingredients\": {\"4001\": 6}}");
				// Opens object 11001 and unlocks a slot with cash. It supplies slot 0, lets it run
				// and collects, then supplies again with too few tomatoes left.
				string output = host.Run("tap SCTileMapScene.OnGameObjectTapped 11001;show;tap Button@mInstantUnlkBtn.Press;tap Button@mInstantUnlkBtn.Press"
					+ ";tap WineCounterUIScene.OnClickSupplyBtnForIndex 0;wait 2;show;wait 600;tap WineCounterUIScene.OnClickCollectBtnForIndex 0;wait 3"
					+ ";tap WineCounterUIScene.OnClickSupplyBtnForIndex 0;show", "--api 22");
				string[] shows = output.Split("> show");
				Assert.Contains(kSlot + "mNameText: Tomato\n", shows[1]);
				Assert.Contains("mRecipeFillViewGORef(Clone)/mInstantUnlkText: 20\n", shows[1]);
				Assert.Contains(kSlot + "mCollectTimeText: 9m 57s\n", shows[2]);
				Assert.Contains("mRecipeFillViewGORef(Clone)/mNameText: Tomato Soup\n", shows[2]);
				Assert.Contains("Special object 11001 paid 55 coins from slot 0", host.Log);
				// One tomato left of five: the instant dialog offers the rest for cash.
				Assert.Contains("InstantDialog(Clone)/mBaseObject/Holder/mInstantDialogItemPrefab(Clone)/mHaveCount: 1\n", shows[3]);
				string prefs = host.Prefs();
				Assert.Contains("cash\\u0022:80,", prefs);
				// 300 saved coins plus the 55 paid make 355, and the 20-cash unlock takes 100 cash
				// to 80.
				Assert.Contains("coins\\u0022:355,", prefs);
			}
		}

		const string kPack = "OrderDeliveredScene(Clone)/mOrderDeliveredCellArr0/";

		[Fact]
		public void ABoughtPackStartsABreakThatCashSkipsAndTheOfferCutsThePrices()
		{
			using(HostSession host = new HostSession())
			{
				host.Save("{\"cash\": 100, \"coins\": 3000}");
				// Buys the first pack, then taps the booth during the break to see its speed-up
				// price and skips the break with cash. Finally it accepts the special offer and
				// shows the discounted pack list.
				string output = host.Run("tap SCTileMapScene.OnGameObjectTapped 10095;show;tap OrderDeliveredSceneCell@mOrderDeliveredCellArr0.OnCellClicked;wait 3"
					+ ";tap SCTileMapScene.OnGameObjectTapped 10095;show;tap OrderDeliveryBreakScene.OnSpeedUpBreak;tap OrderDeliveryBreakScene.OnSpeedUpBreak;wait 1"
					+ ";tap SCTileMapScene.OnGameObjectTapped 10095;show;tap Button@mOkButton.Press;show", "--api 22");
				string[] shows = output.Split("> show");
				Assert.Contains("OrderDeliveredScene(Clone)/mHeaderText: Your Order Arrived\n", shows[1]);
				Assert.Contains(kPack + "mCoinValue: ", shows[1]);
				Assert.Contains("OrderDeliveredScene(Clone)/mOrderDeliveredCellArr2/mCountText: x", shows[1]);
				Assert.Contains("OrderDeliveryBreakScene(Clone)/mSpeedupButtonCashText: 30\n", shows[2]);
				Assert.Contains("OrderDeliverySpecialOfferScene(Clone)/mDiscountDescriptionText: Get 20% off every pack!\n", shows[3]);
				// After the offer each pack shows its original price beside the cut one.
				Assert.Contains(kPack + "mOriginalCoinValue: ", shows[4]);
				Assert.Contains("Order_Now_Purchase ([Item, RCP_TOMATO_SOUP]", host.Log);
				string prefs = host.Prefs();
				// 30 cash for the break, 5 for the offer.
				Assert.Contains("cash\\u0022:65,", prefs);
				// Coins were spent on the pack, so the saved 3000 must be gone.
				Assert.DoesNotContain("coins\\u0022:3000,", prefs);
			}
		}

		[Fact]
		public void ASuppliedSlotGainsThePriceTimesTheCountPlusTheLevelsPercent()
		{
			HostSession.StartInProcess().ShowWineCounterUIScene(11001);
			WineCounterUIScene scene = SceneHandler.Instance().GetDialogScene<WineCounterUIScene>((int)eDialogID.eDialogID_WineCounterUIScene);
			SCGameStateManager.Instance.AddAvailableIngredient(4001, 5);
			scene.OnClickSupplyBtnForIndex(0);
			SCSpecialObject counter = (SCSpecialObject)SCGameObjectManager.Instance.GetGameObjectFromId(11001);
			// Level 1: five tomatoes at 10 coins and 10% more each.
			Assert.Equal(55u, counter.GetSlotProcessInfos()[0].mTotalGainCount);
			scene.CloseDialog();
		}

		[Fact]
		public void WhileTheOfferRunsAPackCostsItsPriceLessTheDiscountTruncated()
		{
			HostSession.StartInProcess();
			SCUserOrderDeliveryOfferInfo offer = SCUserDetailsManager.Instance.GetOrderDeliveryOfferInfo();
			// The 15 is the discount that makes this test expect 85% of the price; the offer
			// starts now with a length of 3600.
			offer.SetOffer(SCGameTimeManager.Instance().GetCurrentTime(), 3600, 15, 5);
			offer.SetDialogShown(true);
			offer.SetPurchasedTime(SCGameTimeManager.Instance().GetCurrentTime());
			SCUserDetailsManager.Instance.AddToCoinsCount(5000);
			// A second start only steps one frame, then opens the order list with the offer
			// running.
			HostSession.StartInProcess().ShowOrderNowScene();
			OrderDeliveredScene scene = SceneHandler.Instance().GetDialogScene<OrderDeliveredScene>((int)eDialogID.eDialogID_OrderDeliveredScene);
			int price = int.Parse(scene.mOrderDeliveredCellArr[0].mOriginalCoinValue.text);
			int coins = SCUserDetailsManager.Instance.GetCoinsCount();
			scene.BuyItem(0);
			// The cast truncates: a price of 999 gives 849.15, so 849 coins are taken and shown.
			Assert.Equal((int)(price * 0.85), coins - SCUserDetailsManager.Instance.GetCoinsCount());
			Assert.Equal(((int)(price * 0.85)).ToString(), scene.mOrderDeliveredCellArr[0].mCoinValue.text);
		}
	}
}
