/*
 * Plain data holders: a record for one chef store sale slot, which starts out empty, and a wrapper
 * holding a single selector.
 */
using UnityEngine;

namespace StarChef
{
	public class SCChefStoreSlotInfo
	{
		public string			mMongoId;
		public int				mSlotID;
		public int  			mItermID;
		public int				mSaleCount;
		public int				mSalePrice;
		public int				mSaleTime;
		public SCChefStoreSlotStates	mSaleStatus;
		public bool				mIsSentToServer;
		public string			mUserId;
		public int				mCreditedCoins;		
		public string			mPurchasedUserId;
		public string			mPurchasedUserName;
		public string			mPurchasedFBId;
		
		/// <summary>
		/// Only the status is set here; the other fields keep their defaults of null, zero and
		/// false until they are filled in.
		/// </summary>
		public SCChefStoreSlotInfo( )
		{
			mSaleStatus = SCChefStoreSlotStates.eSCChefStoreSlotStateEmpty;
		}
	}

	public class SCChefStoreUpdateTarget
	{
		public Neuron.CSelectorWithParam	mSelector;
	}
}
