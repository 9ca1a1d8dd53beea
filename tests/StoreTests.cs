using Xunit;

namespace Tests
{
	/// <summary>J11 store, J12 collect purchases, J13 short of currency, J14 booster packs: from the host's start.</summary>
	public class StoreTests
	{
		[Fact]
		public void TheCollectDialogCreditsWhatWasBoughtOnce()
		{
			using(HostSession host = new HostSession())
			{
				// Bought in an earlier session and not claimed yet.
				host.Save("{\"cash\": 5, \"inapp_cash\": 100, \"inapp_goodies\": 12500}");
				// Claiming moves the pending 100 into cash, 5 + 100 = 105, credits the 12,500
				// goodies, and leaves inapp_cash at 0.
				string output = host.Run("tap SCUserInterfaceScene.ShowInAppCollectDialog;show;tap Button@mClaimButton.Press"
					+ ";tap SCUserInterfaceScene.ShowInAppCollectDialog;show", "--api 22");
				string[] shows = output.Split("> show");
				Assert.Contains("InAppCollectDialog(Clone)/mValueText4: +100\n", shows[1]);
				Assert.Contains("InAppCollectDialog(Clone)/mValueText5: +12,500\n", shows[1]);
				// The dialog opened again after the claim lists no values, so nothing is credited
				// twice.
				Assert.DoesNotContain("mValueText", shows[2]);
				string prefs = host.Prefs();
				Assert.Contains("cash\\u0022:105,", prefs);
				Assert.Contains("goodies\\u0022:12500,", prefs);
				Assert.Contains("inapp_cash\\u0022:0,", prefs);
			}
		}

		/// <summary>
		/// Path prefix of a pack cell in the store's list; the assertions append a field name to
		/// it.
		/// </summary>
		const string kCell = "InAppScene(Clone)/mPackList/content/mPackCellPrefab(Clone)/";

		[Fact]
		public void TheStoreListsEachTabAndAnUnpaidPurchaseCreditsNothing()
		{
			using(HostSession host = new HostSession())
			{
				string output = host.Run("tap SCUserInterfaceScene.ShowInAppScene eSCCurrencyCash;show;tap InAppScene.ShowTab eSCInAppTabCoins;show"
					+ ";tap InAppScene.ShowTab eSCInAppTabTrade;show;tap InAppScene.ShowTab eSCInAppTabChefHats;show"
					+ ";tap InAppScene.ShowTab eSCInAppTabCash;tap \"InAppScrollViewCell@$4.99.OnCellSelected\" true;show", "--api 22");
				string[] shows = output.Split("> show");
				// The second cash pack: 60 cash and 20% more, at its own price and name.
				Assert.Contains(kCell + "mBuyButtonPriceText: $4.99\n" + kCell.Replace("InAppScene", "SCMainScene/SCUserInterfaceScene(Clone)/InAppScene") + "mPackCountText: 72\n", shows[1]);
				Assert.Contains(kCell + "mNameText: Case of Cash\n", shows[1]);
				Assert.Contains(kCell + "mPackCountText: 6,600\n", shows[2]);
				Assert.Contains(kCell + "mNameText: Box of Goodies\n", shows[3]);
				Assert.Contains(kCell + "mSpeedUpCashText: 12\n", shows[3]);
				Assert.Contains(kCell + "mNameText: Stack of Hats\n", shows[4]);
				// The last tap selects the $4.99 cash pack without paying, which shows a failure
				// alert and does not set has_made_inapp to true.
				Assert.Contains("alert: Purchase failed |", shows[5]);
				Assert.DoesNotContain("has_made_inapp\\u0022:true", host.Prefs());
			}
		}

		[Fact]
		public void TheFirstGoodiesCellRaisesTheLimitForItsCashAndALevelUpFillsPastTheOldOne()
		{
			using(HostSession host = new HostSession())
			{
				// Enough XP from a claim for level 2, whose own limit is 30.
				host.Save("{\"cash\": 60, \"xp\": 40, \"achievements\": {\"gc_big_spender_1\": {\"value\": 500}}}");
				const string kRaise = "tap \"InAppScrollViewCell@Ask Friends.OnCellSelected\" true;show;";
				string output = host.Run("tap SCUserInterfaceScene.ShowInAppScene eSCCurrencyGoodies;show;" + kRaise + kRaise + "key Escape"
					+ ";tap SCUserInterfaceScene.ShowAchievementDialog;tap AchievementDialog.OnClaimButtonClick mClaimButton;tap EntityCollectionDialog.OnCollectButtonClick"
					+ ";tap LevelUpScene.OnCollectButtonClick;wait 3", "--api 22");
				string[] shows = output.Split("> show");
				// Shows 1 to 3 step the cell's limit text from level 2's 30, to level 3's 40, to
				// the highest limit, one step per raise.
				Assert.Contains(kCell + "mBuyButtonCashReqText: 25\n", shows[1]);
				Assert.Contains(kCell + "mMaxLimitText: Raise your limit to 30 at level 2\n", shows[1]);
				Assert.Contains(kCell + "mMaxLimitText: Raise your limit to 40 at level 3\n", shows[2]);
				Assert.Contains(kCell + "mMaxLimitText: Highest limit reached\n", shows[3]);
				string prefs = host.Prefs();
				Assert.Contains("goodies\\u0022:40,", prefs);
				// 60 less twice 25, with 3 from the claim and 2 from the level-up.
				Assert.Contains("cash\\u0022:15,", prefs);
			}
			using(HostSession host = new HostSession())
			{
				host.Save("{\"cash\": 20}");
				// With 20 cash, under the 25 the cell costs, the tap opens the store at its cash
				// tab instead.
				string output = host.Run("tap SCUserInterfaceScene.ShowInAppScene eSCCurrencyGoodies;tap \"InAppScrollViewCell@Ask Friends.OnCellSelected\" true;show", "--api 22");
				Assert.Contains("InAppScene(Clone)/mHeaderText: Cash\n", output);
			}
		}

		[Fact]
		public void ShortCurrencyIsCoveredWithCashOrSendsToTheStore()
		{
			using(HostSession host = new HostSession())
			{
				// Trace: 300 coins against 500 leaves 200 short, priced at 2 cash. Two taps pay
				// it, so cash goes from 10 to 8 and coins to 500. The hire finish costs 5 over two
				// taps, leaving 3.
				host.Save("{\"cash\": 10, \"coins\": 300}");
				string output = host.Run("tap SCUserInterfaceScene.ShowOutOfCurrencyDialog eSCCurrencyCoins 500;show"
					+ ";tap OutOfCurrencyDialog.OnInstantButtonTapped;tap OutOfCurrencyDialog.OnInstantButtonTapped"
					+ ";tap SCUserInterfaceScene.ShowInstantDialog eSCInstantHire 5;show;tap InstantDialog.OnInstantButtonTapped;tap InstantDialog.OnInstantButtonTapped"
					+ ";tap SCUserInterfaceScene.ShowOutOfCurrencyDialog eSCCurrencyCoins 2000;tap OutOfCurrencyDialog.OnInstantButtonTapped;show", "--api 22");
				string[] shows = output.Split("> show");
				Assert.Contains("OutOfCurrencyDialog(Clone)/mReqItemCount: 200\n", shows[1]);
				Assert.Contains("OutOfCurrencyDialog(Clone)/mSpendItemCountText: 2\n", shows[1]);
				Assert.Contains("InstantDialog(Clone)/mSpendItemCountText: 5\n", shows[2]);
				// 1,700 coins cost 17 cash, more than the 3 left: the store opens at its cash tab.
				Assert.Contains("InAppScene(Clone)/mHeaderText: Cash\n", shows[3]);
				// Coins stay at 500 because the last shortfall was not covered.
				Assert.Contains("cash\\u0022:3,\\u0022coins\\u0022:500,", host.Prefs());
			}
		}

		[Fact]
		public void ABoosterPackIsBoughtWithCashExtendedAndEnds()
		{
			using(HostSession host = new HostSession())
			{
				host.Save("{\"cash\": 70}");
				// The first session buys the pack and later extends it, confirming an OK alert
				// each time, with waits moving the clock between shows.
				string output = host.Run("tap SCUserInterfaceScene.OnBoosterPackPanelTapped;wait 60;show;tap BoosterPackDialog.OnTappedBuyButton"
					+ ";tap EtceteraAndroidManager.alertButtonClicked OK;show;key Escape;tap SCUserInterfaceScene.OnBoosterPackPanelTapped;wait 5500;show"
					+ ";tap BoosterPackStatusDialog.OnExtendButtonTapped;tap BoosterPackDialog.OnTappedBuyButton;tap EtceteraAndroidManager.alertButtonClicked OK;show"
					+ ";wait 5400;show", "--api 22");
				string[] shows = output.Split("> show");
				// Shows 1 to 5 read, in order, the offer before buying, the collect dialog after
				// buying, the status dialog, the collect dialog after extending, and the screen
				// after the last wait, when the pack has ended.
				Assert.Contains("BoosterPackDialog(Clone)/mExpireTimeText: 23h 58m\n", shows[1]);
				Assert.Contains("BoosterPackDialog(Clone)/mBuyText: $30.00\n", shows[1]);
				Assert.Contains("BoosterPackCollectDialog(Clone)/mCollectTimeText: 1h 59m\n", shows[2]);
				Assert.Contains("BoosterPackStatusDialog(Clone)/mExtendText: Extend\n", shows[3]);
				Assert.Contains("BoosterPackCollectDialog(Clone)/mCollectTimeText: 1h 28m\n", shows[4]);
				Assert.DoesNotContain("BoosterPackCollectDialog(Clone)", shows[5]);
			}
			using(HostSession host = new HostSession())
			{
				host.Save("{\"cash\": 20}");
				// 20 cash is not enough for the pack, so the buy button opens the store at its
				// cash tab.
				string output = host.Run("tap SCUserInterfaceScene.OnBoosterPackPanelTapped;tap BoosterPackDialog.OnTappedBuyButton;show", "--api 22");
				Assert.Contains("InAppScene(Clone)/mHeaderText: Cash\n", output);
			}
		}
	}
}
