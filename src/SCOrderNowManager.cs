using System.Collections.Generic;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// The call booth's orders: places an order for one of the items the order-now config lists
	/// (unlocked at the player's level), keeps the packs an outside source offers for it, and makes
	/// or withdraws the delivery's special offer.
	/// </summary>
	public class SCOrderNowManager
	{
		private List<SCOrderNowItemInfo> mOrderItemInfos = new List<SCOrderNowItemInfo>();

		private static readonly SCOrderNowManager instance = new SCOrderNowManager();

		public static SCOrderNowManager Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Packs from an outside source (another player's store) that replace the booth's own.
		/// </summary>
		public List<SCOrderNowItemInfo> GetOrderItemInfoList()
		{
			return mOrderItemInfos;
		}

		public void RemoveOrderItemInfo()
		{
			mOrderItemInfos.Clear();
		}

		/// <summary>
		/// With no order waiting, one of the listed items unlocked at the player's level is
		/// ordered and delivered.
		/// </summary>
		public void PlaceOrder()
		{
			if (SCUserDetailsManager.Instance.GetOrderedItem() == 0)
			{
				int aLevel = (int)SCUserDetailsManager.Instance.GetCurrentLevelNumber();
				List<uint> aItems = SCOrderNowConfigManager.Instance.GetItemsToOrder().FindAll(aID =>
				{
					SCGameEntity aEntity = SCGameEntityManager.Instance.GetGameEntity(aID);
					return aEntity != null && aEntity.GetUnlockLevel() <= aLevel;
				});
				if (aItems.Count > 0)
				{
					SCUserDetailsManager.Instance.SetOrderedItem((int)aItems[Random.Range(0, aItems.Count)]);
					SCUserDetailsManager.Instance.SetOrderNowState((int)SCOrderNowState.Delivered);
				}
			}
		}

		/// <summary>
		/// true makes the special offer with the config's terms (when it has one); false withdraws
		/// it.
		/// </summary>
		public void SetOrderOfferStatus(bool inIsOn)
		{
			SCUserOrderDeliveryOfferInfo aOfferInfo = SCUserDetailsManager.Instance.GetOrderDeliveryOfferInfo();
			SCOrderNowConfigManager aConfig = SCOrderNowConfigManager.Instance;
			if (inIsOn && aConfig.GetOfferValue("discount") > 0)
			{
				aOfferInfo.SetOffer(SCGameTimeManager.Instance().GetCurrentTime(), aConfig.GetOfferValue("duration"), aConfig.GetOfferValue("discount"), (uint)aConfig.GetOfferValue("cost"));
			}
			else
			{
				aOfferInfo.SetOfferActivatedTime(0);
			}
			SCUserStateManager.Instance.SaveUserStateForPlayer(false);
		}
	}
}
