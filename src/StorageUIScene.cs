using UnityEngine;
using UnityEngine.UI;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// A kitchen storage: what it holds against its capacity and, where it can be upgraded, its
	/// next size, bought for its price in coins (short of them, the out-of-currency dialog).
	/// </summary>
	public class StorageUIScene : DialogScene
	{
		public Text mHeaderText;
		public Text mCountText;
		public Text mNextSizeText;
		public Text mPriceText;
		public Button mUpgradeButton;

		private uint mObjectID;
		private SCGameEntity mStorageEntity;
		private SCStorageSubTypes mStorageSubType;
		private int mNextLevel;

		public override void Awake()
		{
			base.Awake();
			mUpgradeButton.onClick.AddListener(OnUpgradeButtonTapped);
		}

		/// <summary>
		/// Shows the storage object inObjectID; inCanUpgrade offers its next size.
		/// </summary>
		public void SetupStorage(uint inObjectID, bool inCanUpgrade)
		{
			SCGameStateManager aStateManager = SCGameStateManager.Instance;
			mObjectID = inObjectID;
			mStorageEntity = SCGameObjectManager.Instance.GetGameObjectFromId(inObjectID).GetGameEntityRef();
			mStorageSubType = (SCStorageSubTypes)mStorageEntity.GetEntitySubType();
			int aCount = (mStorageSubType == SCStorageSubTypes.eSCStorageTypePantry) ? aStateManager.GetAvailableRecipeCount()
				: (mStorageSubType == SCStorageSubTypes.eSCStorageTypeRefrigerator) ? aStateManager.GetAvailableRefrigeratorIngredientsCount()
				: aStateManager.GetAvailableWoodenCabinetIngredientsCount();
			mNextLevel = SCGameEntityManager.Instance.GetNextUpgradeLevelOfEntity(SCGameEntityTypes.eSCGameEntityTypeStorage, (int)mStorageSubType, aStateManager.GetStorageLevel(mStorageSubType) + 1);
			int aNextSize = SCGameEntityManager.Instance.GetMaxQuantityOfEntity(SCGameEntityTypes.eSCGameEntityTypeStorage, (int)mStorageSubType, mNextLevel);

			mHeaderText.text = CLocalizationManager.Instance().GetLocalizedStringForKey(mStorageEntity.GetEntityName());
			mCountText.text = CUtilities.CStringWithFormat("%d/%d", aCount, aStateManager.GetStorageLimit(mStorageSubType));
			mNextSizeText.text = CUtilities.CStringWithFormat(CLocalizationManager.Instance().GetLocalizedStringForKey("STORAGE_NEXT_SIZE"), aNextSize);
			mPriceText.text = CUtilities.CStringWithFormat(CLocalizationManager.Instance().GetLocalizedStringForKey("STORAGE_UPGRADE_PRICE"), mStorageEntity.GetPriceCoins());
			mNextSizeText.gameObject.SetActive(inCanUpgrade);
			mPriceText.gameObject.SetActive(inCanUpgrade);
			mUpgradeButton.gameObject.SetActive(inCanUpgrade);
		}

		/// <summary>
		/// Buys the next size for the storage's coins, saved; short of them, the out-of-currency
		/// dialog covers them with cash and the size is bought then.
		/// </summary>
		public void OnUpgradeButtonTapped()
		{
			int aPrice = mStorageEntity.GetPriceCoins();
			if (SCUserDetailsManager.Instance.GetCoinsCount() < aPrice)
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowOutOfCurrencyDialog(SCCurrencyType.eSCCurrencyCoins, (uint)aPrice, new CSelectorWithParam(aDialog => OnUpgradeButtonTapped()), null);
				return;
			}
			SCGameStateManager.Instance.SetStorageLevel(mStorageSubType, mNextLevel);
			SCUserDetailsManager.Instance.SpendCoins(aPrice);
			SCUserInterfaceManager.Instance().GetGameScene().UpdateStorages();
			SetupStorage(mObjectID, SCGameObjectManager.Instance.CanUpgradeStorageCapacity(mStorageSubType));
		}
	}
}
