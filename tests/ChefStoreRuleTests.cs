using System.Collections.Generic;
using StarChef;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The chef store's rule that J31's visit rests on: coins promised to pending purchases can't be spent again.</summary>
	public class ChefStoreRuleTests
	{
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
			SCUserDetailsManager.Instance.AddToCoinsCount(500 - SCUserDetailsManager.Instance.GetCoinsCount(), false, false);
			SCUserSceneManager.Instance().SetCurrentUserScene(eSCUserScene.eSCUserSceneFriendKitchen);
			try
			{
				SCChefStoreManager.Instance.SetVisitedSlots(new List<SCChefStoreSlotInfo> { ForSale(300, true), ForSale(250, false) });
				hud.OnChefStoreButtonTapped();
				Object.FindObjectOfType<ChefStoreScene>().KeptForSaleSlotTapped(null, 1, 0);
				// 500 coins less 300 pending leave 200, short of 250: the dialog asks for 550, 50 more than held.
				OutOfCurrencyDialog dialog = Object.FindObjectOfType<OutOfCurrencyDialog>();
				Assert.Equal(50u, dialog.GetCoinsRequired());
				Assert.Equal(500, SCUserDetailsManager.Instance.GetCoinsCount());
				dialog.CloseDialog();
				Object.FindObjectOfType<ChefStoreScene>().CloseDialog();
			}
			finally
			{
				SCUserSceneManager.Instance().SetCurrentUserScene(eSCUserScene.eSCUserSceneMainInGameUserKitchen);
			}
		}
	}
}
