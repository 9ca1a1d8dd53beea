/*
 * These tests script a HostSession and check the "show" dumps and the prefs. kList is the dump
 * path of the chef store's list items. Occurrences of a row are counted as the number of Split
 * pieces minus one. The last test writes a server file into the session's save folder before the
 * run, so the session reads it as the server's copy of the player's store.
 */
using System.IO;
using Xunit;

namespace Tests
{
	/// <summary>J31 chef store, J32 chef hats panel, J33 friends panel: from the host's start.</summary>
	public class ChefStoreTests
	{
		[Fact]
		public void TheHatsPanelShowsBothCountsAndCollapses()
		{
			using(HostSession host = new HostSession())
			{
				// 1200 standard and 3 premium hats; the dump shows the standard count with a
				// thousands separator as 1,200.
				host.Save("{\"chef_hats\": {\"1\": 1200, \"2\": 3}}");
				string output = host.Run("tap SCUserInterfaceScene.OnChefHatsButtonTapped;wait 1;show;tap SCUserInterfaceScene.OnChefHatsButtonTapped;wait 1;show", "--api 22");
				string[] shows = output.Split("> show");
				Assert.Contains("mChefHatsPanel/m_HatsPanel/m_StandardText: 1,200\n", shows[1]);
				Assert.Contains("mChefHatsPanel/m_HatsPanel/m_PremiumText: 3\n", shows[1]);
				// The second tap closes the panel, so its rows are gone from the second dump.
				Assert.DoesNotContain("m_HatsPanel", shows[2]);
			}
		}

		const string kList = "ChefStoreScene(Clone)/m_ChefStore/m_SceneList/content/list_sell_item/";

		[Fact]
		public void ANewStoreSellsFromStockClearsForItsFeeAndUnlocksForCash()
		{
			using(HostSession host = new HostSession())
			{
				// 12 cash covers exactly the 2 cash for clearing and the 10 for a third slot, so
				// the last buy tap finds none left.
				host.Save("{\"cash\": 12, \"recipes\": {\"2001\": 3}}");
				string output = host.Run("tap SCUserInterfaceScene.OnChefStoreButtonTapped;show;tap ChefStoreScene.EmptySlotTapped 0;tap StoreItemPickScene.OnItemPicked 2001;show"
					+ ";tap StoreSceneSaleItem.OnSelected;tap ChefStoreItemRemoveDialog.OnRemoveItemFromSlot;tap ChefStoreItemRemoveDialog.OnRemoveItemFromSlot"
					+ ";tap StoreSceneBuyItem.OnSelected;tap StoreSceneBuyItem.OnSelected;show", "--api 22");
				string[] shows = output.Split("> show");
				// The config's two first slots, each offering an item.
				Assert.Equal(2, shows[1].Split(kList + "m_ListAddItemPrefab(Clone)/m_AddSceneAddText: Add\n").Length - 1);
				Assert.Contains(kList + "m_ListSaleItemPrefab(Clone)/m_SaleSceneCountValue1: 3x\n", shows[2]);
				// The slot shows the 3 soups put up for sale at a price of 120 coins.
				Assert.Contains(kList + "m_ListSaleItemPrefab(Clone)/m_SaleSceneCoinValue: 120\n", shows[2]);
				// Cleared for 2 cash, a third slot for 10, then too little cash opens the store.
				Assert.Equal(3, shows[3].Split(kList + "m_ListAddItemPrefab(Clone)/m_AddSceneAddText: Add\n").Length - 1);
				Assert.Contains("InAppScene(Clone)/mHeaderText: Cash\n", shows[3]);
				Assert.Contains("cash\\u0022:0,", host.Prefs());
			}
		}

		[Fact]
		public void TheFriendsPanelListsTheBotsWithTheirNames()
		{
			using(HostSession host = new HostSession())
			{
				string output = host.Run("tap SCUserInterfaceScene.ShowSocialPanel;show", "--api 22");
				string shows = output.Split("> show")[1];
				Assert.Contains("mSocialPanelList/content/mSocialPanelItemPrefab(Clone)/mProfileName: Chef Lucy\n", shows);
				Assert.Contains("mSocialPanelList/content/mSocialPanelItemPrefab(Clone)/mProfileName: Chef Marco\n", shows);
			}
		}

		[Fact]
		public void AVisitBuysIntoStorageButNotAboveTheLevelNorWithoutCoins()
		{
			using(HostSession host = new HostSession())
			{
				host.Save("{\"coins\": 100}");
				// The visit to bot_1 opens that friend's store. Its locked item is tapped twice,
				// and its 60-coin and 50-coin sales are each tapped twice.
				string output = host.Run("tap SCUserInterfaceScene.ShowFriendRestaurantWithID bot_1;wait 1;tap SCUserInterfaceScene.OnChefStoreButtonTapped;show"
					+ ";tap StoreSceneUnlockItem.OnSelected;tap StoreSceneUnlockItem.OnSelected;tap StoreSceneSaleItem@60.OnSelected;tap StoreSceneSaleItem@60.OnSelected;wait 1"
					+ ";tap StoreSceneSaleItem@50.OnSelected;tap StoreSceneSaleItem@50.OnSelected;show", "--api 22");
				string[] shows = output.Split("> show");
				Assert.Contains(kList + "m_ListUnlockItemPrefab(Clone)/m_UnlockSceneUnlockLevel: Unlocks at level 6\n", shows[1]);
				Assert.Contains(kList + "m_ListSoldItemPrefab(Clone)/m_SoldBannerSoldText: Sold\n", shows[2]);
				Assert.Contains("OutOfCurrencyDialog", shows[2]);
				// 100 - 60 = 40 coins: the 60 sale is paid once, and 40 is too little for the 50
				// sale, which opens the out-of-currency dialog instead. The bought sale lands in
				// storage as 2 soups.
				Assert.Contains("coins\\u0022:40,", host.Prefs());
				Assert.Contains("recipes\\u0022:{\\u00222001\\u0022:2}", host.Prefs());
				// The locked item's taps reach the level rule, which keeps it.
				Assert.DoesNotContain("Exception", host.Log);
			}
		}

		[Fact]
		public void AnOwnSlotThatTheServerHoldsAsSoldReadsSoldAndPaysOnce()
		{
			using(HostSession host = new HostSession())
			{
				host.Save("{\"coins\": 10, \"chef_store\": [{\"item\": 2001, \"count\": 3, \"price\": 120, \"time\": 1000, \"status\": 1}]}");
				// Another player bought the sale: the server holds it sold to them.
				File.WriteAllText(Path.Combine(host.SaveFolder, "game_server.json"), "{\"chef_stores\": [\"" + UnityEngine.SystemInfo.deviceUniqueIdentifier
					+ "|[{\\\"item\\\": 2001, \\\"count\\\": 3, \\\"price\\\": 120, \\\"time\\\": 1000, \\\"status\\\": 2, \\\"buyer_id\\\": \\\"bot_2\\\", \\\"buyer_name\\\": \\\"Chef Marco\\\"}]\"]}");
				string[] shows = host.Run("tap SCUserInterfaceScene.OnChefStoreButtonTapped;show;tap StoreSceneSoldItem.OnSelected;show", "--api 22").Split("> show");
				Assert.Contains(kList + "m_ListSoldItemPrefab(Clone)/m_SoldBannerSoldText: Sold\n", shows[1]);
				Assert.Contains("m_PlayerName: Chef Marco\n", shows[1]);
				Assert.Contains(kList + "m_ListAddItemPrefab(Clone)/m_AddSceneAddText: Add\n", shows[2]);
				// Collecting the sold slot adds its 120-coin price to the 10 coins: 130, and the
				// slot returns to an empty Add slot.
				Assert.Contains("coins\\u0022:130,", host.Prefs());
				// Started again, the collected sale neither shows nor pays again.
				Assert.DoesNotContain("m_ListSoldItemPrefab", host.Run("tap SCUserInterfaceScene.OnChefStoreButtonTapped;show", "--api 22"));
				Assert.Contains("coins\\u0022:130,", host.Prefs());
			}
		}
	}
}
