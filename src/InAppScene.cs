using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// The store: the packs of one tab, each in an InAppScrollViewCell. Cash and coin packs are
	/// bought through the app store; goodie and chef hat packs, and the goodies tab's first cell that
	/// raises the goodies limit, cost cash, and with too little cash the cash tab opens.
	/// </summary>
	public class InAppScene : DialogScene, ListDelegate, SCInappPurchaseManagerDelegate
	{
		public Text			mHeaderText;
		public GameObject	mPackList;
		public GameObject	mPackCellPrefab;

		private SCInAppTabNames	mTabName = SCInAppTabNames.eSCInAppTabCash;
		private List<object>	mPacks = new List<object>();

		public void SetupScene(SCInAppTabNames inTabName)
		{
			base.SetupScene();
			SCInappPurchaseManager.Instance.SetSceneDelegate(this);
			if (!SCInappPurchaseManager.Instance.IsProductInfoFetched())
			{
				SCInappPurchaseManager.Instance.FetchAllInappPurchaseProducts();
			}
			ShowTab(inTabName);
		}

		public override void OnDestroy()
		{
			SCInappPurchaseManager.Instance.RemoveSceneDelegate(this);
			base.OnDestroy();
		}

		/// <summary>
		/// The tab buttons' handler: lists the tab's packs.
		/// </summary>
		public void ShowTab(SCInAppTabNames inTabName)
		{
			mTabName = inTabName;
			mPacks.Clear();
			switch (mTabName)
			{
			case SCInAppTabNames.eSCInAppTabCash:
				mHeaderText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("CASH", "Cash");
				foreach (string aPackId in SCCashStoreConfigManager.Instance.GetAvailablePackIds())
				{
					mPacks.Add(SCCashStoreConfigManager.Instance.GetCashStoreDetailsForID(aPackId));
				}
				break;
			case SCInAppTabNames.eSCInAppTabCoins:
				mHeaderText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("COINS", "Coins");
				foreach (string aPackId in SCCoinStoreConfigManager.Instance.GetAvailablePackIds())
				{
					mPacks.Add(SCCoinStoreConfigManager.Instance.GetCoinStoreDetailsForID(aPackId));
				}
				break;
			case SCInAppTabNames.eSCInAppTabTrade:
				mHeaderText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("GOODIES", "Goodies");
				mPacks.AddRange(SCGoodieStoreConfigManager.Instance.GetGoodieStores());
				break;
			case SCInAppTabNames.eSCInAppTabChefHats:
				mHeaderText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("CHEF_HATS", "Chef Hats");
				mPacks.AddRange(SCChefHatsStoreConfigManager.Instance.GetChefHatsStores());
				break;
			}
			ListHandler aList = mPackList.GetComponent<ListHandler>();
			aList.ListDelegate = this;
			aList.Reload();
		}

		public Vector2 ListItemOrder(GameObject list)
		{
			return new Vector2(mPacks.Count, 1);
		}

		public GameObject ListItemAtIndex(GameObject list, int x, int y)
		{
			GameObject aItem = Instantiate(mPackCellPrefab);
			InAppScrollViewCell aCell = aItem.GetComponent<InAppScrollViewCell>();
			aCell.SetInAppDetail(mPacks[x], mTabName, x, !SCInappPurchaseManager.Instance.IsPurchasing());
			aCell.SetSelector(OnPackSelected);
			return aItem;
		}

		/// <summary>
		/// A cell's buy button: the pack goes to the app store, or is paid with cash.
		/// </summary>
		public void OnPackSelected(object inCell)
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			object aPack = ((ScrollViewCell)inCell).GetCellObject();
			uint aLevel = SCUserDetailsManager.Instance.GetCurrentUserLevelNumber();
			switch (mTabName)
			{
			case SCInAppTabNames.eSCInAppTabCash:
				SCInappPurchaseManager.Instance.BuyProductWithId(((SCCashStore)aPack).GetCashStoreID(), 0);
				break;
			case SCInAppTabNames.eSCInAppTabCoins:
				SCInappPurchaseManager.Instance.BuyProductWithId(((SCCoinStore)aPack).GetCoinStoreID(), 0);
				break;
			case SCInAppTabNames.eSCInAppTabTrade:
				SCGoodieStore aGoodieStore = (SCGoodieStore)aPack;
				if (aPack == mPacks[0])
				{
					RaiseGoodiesMaxLimit();
					break;
				}
				BuyWithCash((int)aGoodieStore.GetGoodieCost(), SCCurrencyType.eSCCurrencyGoodies, GetDiscountedCount(aGoodieStore.GetGoodieCount(aLevel), aGoodieStore.GetGoodieDiscount()));
				break;
			case SCInAppTabNames.eSCInAppTabChefHats:
				SCChefHatsStore aChefHatsStore = (SCChefHatsStore)aPack;
				BuyWithCash((int)aChefHatsStore.GetChefHatsCost(), SCCurrencyType.eSCCurrencyChefHats, GetDiscountedCount(aChefHatsStore.GetChefHatsCount(), (int)aChefHatsStore.GetChefHatsDiscount()));
				break;
			}
		}

		/// <summary>
		/// The discount is a percent more of the pack, as the cells show it.
		/// </summary>
		private int GetDiscountedCount(uint inCount, int inDiscount)
		{
			return (int)(inCount * (1 + inDiscount / 100.0));
		}

		/// <summary>
		/// The goodies tab's first cell: the goodies limit rises to the next one for the cash that
		/// the cell shows, and the cell then shows the limit after that.
		/// </summary>
		private void RaiseGoodiesMaxLimit()
		{
			int aCash = (int)SCGameVariablesConfigManager.Instance().GetCashValueToIncreaseMaxLimit();
			uint aNextLimit = SCGameVariablesConfigManager.Instance().GetNextGoodiesMaxLimit();
			if (aNextLimit > 0 && HasCashOrShowCashTab(aCash))
			{
				SCUserDetailsManager.Instance.SetBoughtGoodiesMaxLimit((int)aNextLimit);
				SCUserDetailsManager.Instance.SpendCash(aCash);
				ShowTab(mTabName);
			}
		}

		/// <summary>
		/// With too little cash the cash tab opens.
		/// </summary>
		private bool HasCashOrShowCashTab(int inCash)
		{
			if (SCUserDetailsManager.Instance.GetCashCount() < inCash)
			{
				ShowTab(SCInAppTabNames.eSCInAppTabCash);
				return false;
			}
			return true;
		}

		private void BuyWithCash(int inCash, SCCurrencyType inCurrencyType, int inCount)
		{
			if (!HasCashOrShowCashTab(inCash))
			{
				return;
			}
			SCUserDetailsManager.Instance.SpendCash(inCash);
			if (inCurrencyType == SCCurrencyType.eSCCurrencyGoodies)
			{
				SCUserDetailsManager.Instance.SaveGoodiesCountForAnimation();
				SCUserDetailsManager.Instance.AddToGoodiesCount(inCount);
			}
			else
			{
				SCUserDetailsManager.Instance.AddToChefHats(1, inCount);
			}
		}

		#region SCInappPurchaseManagerDelegate
		public void ProductsFetchStarted()
		{
		}

		/// <summary>
		/// The store's prices arrived: the cells show them.
		/// </summary>
		public void ProductsFetchCompleted()
		{
			ShowTab(mTabName);
		}

		public void ProductsFetchFailed()
		{
		}

		/// <summary>
		/// The purchase manager opened the collect dialog; the store closes under it.
		/// </summary>
		public void TransactionSuccessful()
		{
			CloseDialog();
		}

		public void TransactionFailed()
		{
			ShowTab(mTabName);
		}
		#endregion
	}
}
