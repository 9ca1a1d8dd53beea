/*
 * Tests of the chef store's rules, run against the game started in process: each test sets the
 * store's slots, opens the store from the HUD, drives it through its tap handlers and checks the
 * dialog, badge or slot state that follows. The tests that switch the current user scene or load a
 * sales override set them back in a finally block, so an assert that fails mid-test still leaves
 * the player's own kitchen and the override turned off.
 */
using System.Collections.Generic;
using StarChef;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The chef store's rules that J31 rests on: coins promised to pending purchases can't be spent again; a sale bought stays sold.</summary>
	public class ChefStoreRuleTests
	{
		/// <summary>
		/// Builds a slot kept for sale with one of item 2001 at inPrice; inPending sets
		/// mIsSentToServer, which the first test treats as a purchase still waiting on the server.
		/// </summary>
		static SCChefStoreSlotInfo ForSale(int inPrice, bool inPending)
		{
			SCChefStoreSlotInfo aSlot = new SCChefStoreSlotInfo();
			aSlot.mItermID = 2001;
			aSlot.mSaleCount = 1;
			aSlot.mSalePrice = inPrice;
			aSlot.mSaleStatus = SCChefStoreSlotStates.eSCChefStoreSlotStateKeptForSale;
			aSlot.mIsSentToServer = inPending;
			return aSlot;
		}

		[Fact]
		public void APendingPurchasesPriceIsNotSpendableAgain()
		{
			SCUserInterfaceScene hud = HostSession.StartInProcess();
			// Adds the difference to 500, so the balance is exactly 500 whatever it was: 320 held
			// gets 180 added.
			SCUserDetailsManager.Instance.AddToCoinsCount(500 - SCUserDetailsManager.Instance.GetCoinsCount(), false, false);
			SCUserSceneManager.Instance().SetCurrentUserScene(eSCUserScene.eSCUserSceneFriendKitchen);
			try
			{
				SCChefStoreManager.Instance.SetVisitedSlots(new List<SCChefStoreSlotInfo> { ForSale(300, true), ForSale(250, false) });
				hud.OnChefStoreButtonTapped();
				// Taps the 250-coin sale, the one not yet sent to the server.
				Object.FindObjectOfType<ChefStoreScene>().KeptForSaleSlotTapped(null, 1, 0);
				// 500 coins less 300 pending leave 200, short of 250: the dialog asks for 550, 50 more than held.
				OutOfCurrencyDialog dialog = Object.FindObjectOfType<OutOfCurrencyDialog>();
				Assert.Equal(50u, dialog.GetCoinsRequired());
				// The failed purchase leaves the balance untouched; the pending 300 is held back,
				// not taken.
				Assert.Equal(500, SCUserDetailsManager.Instance.GetCoinsCount());
				dialog.CloseDialog();
				Object.FindObjectOfType<ChefStoreScene>().CloseDialog();
			}
			finally
			{
				SCUserSceneManager.Instance().SetCurrentUserScene(eSCUserScene.eSCUserSceneMainInGameUserKitchen);
			}
		}

		[Fact]
		public void AVisitedSalesBadgeShowsItsDiscountAndALockedSoldSlotTakesATap()
		{
			SCUserInterfaceScene hud = HostSession.StartInProcess();
			// Turns the discount badge on with bounds of 10% and 50%, so the 25% expected below
			// falls inside them.
			SCGameVariablesConfigManager.Instance().LoadSegTarOverrideForSales(new Dictionary<string, object> { { "show_food_truck_discount", 1 }, { "food_truck_min_discount", 10 }, { "food_truck_max_discount", 50 } });
			SCUserSceneManager.Instance().SetCurrentUserScene(eSCUserScene.eSCUserSceneFriendKitchen);
			try
			{
				SCChefStoreSlotInfo aSold = ForSale(100, false);
				aSold.mItermID = 7004;
				aSold.mSaleStatus = SCChefStoreSlotStates.eSCChefStoreSlotStateSold;
				SCChefStoreManager.Instance.SetVisitedSlots(new List<SCChefStoreSlotInfo> { ForSale(30, false), aSold });
				hud.OnChefStoreButtonTapped();
				// A soup worth 40 offered for 30 is a quarter off.
				Assert.Equal("25% off", Object.FindObjectOfType<StoreSceneSaleItem>().m_DiscountBadgeText.text);
				// The sold orange tree unlocks above the player's level: its tile is the locked one.
				Object.FindObjectOfType<StoreSceneUnlockItem>().OnSelected();
				Object.FindObjectOfType<ChefStoreScene>().CloseDialog();
			}
			finally
			{
				SCGameVariablesConfigManager.Instance().LoadSegTarOverrideForSales(new Dictionary<string, object> { { "show_food_truck_discount", 0 } });
				SCUserSceneManager.Instance().SetCurrentUserScene(eSCUserScene.eSCUserSceneMainInGameUserKitchen);
			}
		}

		[Fact]
		public void AnOwnersPostKeepsTheSaleThatAnotherPlayerBoughtSoldWithItsBuyer()
		{
			SCUserInterfaceScene hud = HostSession.StartInProcess();
			// Four cooked soups let three of them go on sale below.
			SCGameStateManager.Instance.AddCookedRecipe(2001, 4);
			// A store of two empty slots, so the sales below go to slots 0 and 1.
			SCChefStoreManager.Instance.LoadStoreJson(new Dictionary<string, object> { { "chef_store", new List<object> { new Dictionary<string, object>(), new Dictionary<string, object>() } } });
			hud.OnChefStoreButtonTapped();
			HostSession.Frames(30);
			SCChefStoreManager.Instance.PlaceAnItemToSale(0, 2001, 3, 120, null);
			HostSession.Frames(1);
			// While the store is open, another player buys the sale; the owner's next change posts it as for sale.
			Server.GameServer.Post(Server.GameServer.SCM_CHEF_STORE_PURCHASE, new Dictionary<string, object> { { "owner_id", SystemInfo.deviceUniqueIdentifier }, { "slot", 0 }, { "player_id", "bot_2" }, { "name", "Chef Marco" } });
			SCChefStoreManager.Instance.PlaceAnItemToSale(1, 2001, 1, 50, null);
			HostSession.Frames(1);
			Object.FindObjectOfType<ChefStoreScene>().CloseDialog();
			HostSession.Frames(30);
			// Reopening the store reads its slots again; slot 0 must still be sold, with its
			// buyer's name.
			hud.OnChefStoreButtonTapped();
			HostSession.Frames(30);
			SCChefStoreSlotInfo slot = SCChefStoreManager.Instance.GetSaleSlotInfo(0);
			Assert.Equal(SCChefStoreSlotStates.eSCChefStoreSlotStateSold, slot.mSaleStatus);
			Assert.Equal("Chef Marco", slot.mPurchasedUserName);
			Object.FindObjectOfType<ChefStoreScene>().CloseDialog();
		}
	}
}
