/*
 * Runs the game in this process and calls dialog methods directly to check currency rules: a paid
 * pack, covering a coin shortfall with cash, a cash shortfall, a failed instant finish and the
 * instant-hire price. Player state lives in SCUserDetailsManager.Instance and carries over between
 * tests, so the tests that depend on cash first set it by adding the difference from the current
 * count.
 */
using StarChef;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Tests
{
	/// <summary>The rules J11, J13 and J17 rest on: a paid purchase, the double-tap confirm, the shortfall price, a cash shortfall, the instant-hire price.</summary>
	public class StoreRuleTests
	{
		[Fact]
		public void APaidPackIsRecordedOnceAndItsCollectDialogOpens()
		{
			HostSession.StartInProcess().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
			HostSession.Frames(10);
			int before = SCUserDetailsManager.Instance.GetInAppPurchasedCash();
			// PayForTests makes the purchase succeed; the finally resets it, so a failing step
			// cannot leave later purchases paid.
			UnityPurchasing.PayForTests = true;
			try
			{
				UnityEngine.Object.FindObjectOfType<InAppScrollViewCell>().OnCellSelected(true);
				HostSession.Frames(10);
			}
			finally
			{
				UnityPurchasing.PayForTests = false;
			}
			// The pack adds 10 purchased cash, and the collect dialog takes the store's place.
			Assert.Equal(before + 10, SCUserDetailsManager.Instance.GetInAppPurchasedCash());
			Assert.NotNull(SceneHandler.Instance().GetDialogScene<InAppCollectDialog>((int)eDialogID.eDialogID_InAppCollect));
			Assert.Null(SceneHandler.Instance().GetDialogScene<InAppScene>((int)eDialogID.eDialogID_InApp));
		}

		[Fact]
		public void CoveringCoinsAsksASecondTapAndPricesTheShortfallRoundedUp()
		{
			SCUserDetailsManager user = SCUserDetailsManager.Instance;
			// Adding the difference sets cash to exactly 10 whatever an earlier test left, e.g. 14
			// held gives a delta of -4.
			user.AddToCashCount(10 - user.GetCashCount());
			int coins = user.GetCoinsCount();
			object paidBy = null;
			// Asks for 250 coins more than are held, so the shortfall is exactly 250; the callback
			// records which dialog paid.
			HostSession.StartInProcess().ShowOutOfCurrencyDialog(SCCurrencyType.eSCCurrencyCoins, (uint)(coins + 250), inDialog => paidBy = inDialog);
			OutOfCurrencyDialog dialog = UnityEngine.Object.FindObjectOfType<OutOfCurrencyDialog>();
			// 100 coins a cash: 250 coins cost 3 cash.
			Assert.Equal(3u, dialog.GetCashRequired());
			// The first tap only arms the confirm and spends nothing; the second spends 3, leaving
			// 7, and adds the 250 coins.
			dialog.OnInstantButtonTapped();
			Assert.Equal(10, user.GetCashCount());
			dialog.OnInstantButtonTapped();
			Assert.Equal(7, user.GetCashCount());
			Assert.Equal(coins + 250, user.GetCoinsCount());
			Assert.Same(dialog, paidBy);
		}

		[Fact]
		public void ACashShortfallsInstantOpensTheCashStoreAndGrantsNoCoins()
		{
			SCUserDetailsManager user = SCUserDetailsManager.Instance;
			user.AddToCashCount(4 - user.GetCashCount());
			int coins = user.GetCoinsCount();
			// Needing 50 cash with 4 held leaves nothing to convert, so the instant button sends
			// the player to the cash store and both counts stay unchanged.
			HostSession.StartInProcess().ShowOutOfCurrencyDialog(SCCurrencyType.eSCCurrencyCash, 50);
			UnityEngine.Object.FindObjectOfType<OutOfCurrencyDialog>().OnInstantButtonTapped();
			HostSession.Frames(10);
			Assert.Equal(4, user.GetCashCount());
			Assert.Equal(coins, user.GetCoinsCount());
			Assert.NotNull(SceneHandler.Instance().GetDialogScene<InAppScene>((int)eDialogID.eDialogID_InApp));
		}

		[Fact]
		public void AnInstantFinishWithTooLittleCashFailsAndOpensTheStore()
		{
			SCUserDetailsManager user = SCUserDetailsManager.Instance;
			user.AddToCashCount(4 - user.GetCashCount());
			bool paid = false, failed = false;
			// The hire finish costs 5 with 4 held: the failure callback runs, the success callback
			// does not, and the store opens.
			HostSession.StartInProcess().ShowInstantDialog(SCInstantType.eSCInstantHire, 5, null, inDialog => paid = true, inDialog => failed = true);
			UnityEngine.Object.FindObjectOfType<InstantDialog>().InstantButtonTapped();
			HostSession.Frames(10);
			Assert.True(failed && !paid);
			Assert.Equal(4, user.GetCashCount());
			Assert.NotNull(SceneHandler.Instance().GetDialogScene<InAppScene>((int)eDialogID.eDialogID_InApp));
		}

		[Fact]
		public void AnInstantHireCostsTheShareOfDishesStillToCookRoundedUp()
		{
			HostSession.StartInProcess();
			// The cook asks for 5 dishes on the stove; 2 are cooked, so 3/5 of 20 cash.
			((SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectsOfEntityId(3001)[0]).SetNumberOfRecipesCooked(2);
			HostSession.StartInProcess().ShowStaffsScene(SCStaffsTabNames.eSCStaffsTabPurchase);
			UnityEngine.Object.FindObjectOfType<StaffsScene>().OnClickBuyButton();
			Assert.Equal("12", UnityEngine.Object.FindObjectOfType<InstantDialog>().mSpendItemCountText.text);
			UnityEngine.Object.FindObjectOfType<InstantDialog>().CloseButtonTapped();
			UnityEngine.Object.FindObjectOfType<StaffsScene>().CloseDialog();
			HostSession.Frames(10);
		}
	}
}
