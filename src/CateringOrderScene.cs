using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// A catering truck's order: a row for each recipe with its filled containers, and the three
	/// containers of the selected recipe with the servings in stock against those one needs. A
	/// container is filled from the cooked stock, paying its coins and XP; short of stock the help
	/// alert shows what is missing. Time can be extended and the order cancelled for cash. Once
	/// every container is filled, the order's rewards are collected.
	/// </summary>
	public class CateringOrderScene : DialogScene
	{
		public Text mHeaderText;
		public Text mTimeLeftText;
		public Text mRecipeNameText;
		public GameObject mListContent;
		public GameObject mListItemPrefab;
		public CateringOrderSceneContainer mContainerOne;
		public CateringOrderSceneContainer mContainerTwo;
		public CateringOrderSceneContainer mContainerThree;
		public CateringOrderSceneHelpPanel mHelpPanel;

		/// <summary>
		/// Off while a filled container's rewards fly, so nothing else is picked meanwhile.
		/// </summary>
		public bool canSelectRecipeOrContainer = true;

		private int mTruckId;
		private int mSelectedIndex;
		private bool mIsOrderComplete;
		private List<CateringOrderListItem> mListItems = new List<CateringOrderListItem>();
		private List<CateringOrderSceneContainer> mContainers = new List<CateringOrderSceneContainer>();

		public override void Awake()
		{
			base.Awake();
			CanCloseDialogForOutsideTap = true;
			mContainers.Add(mContainerOne);
			mContainers.Add(mContainerTwo);
			mContainers.Add(mContainerThree);
			mListItemPrefab.SetActive(false);
		}

		/// <summary>
		/// The order of the truck on the terrain group (33 to 35 are trucks 0 to 2).
		/// </summary>
		public void SetupScene(int inTerrainGroupId)
		{
			base.SetupScene();
			mTruckId = inTerrainGroupId - 33;
			mSelectedIndex = 0;
			mHeaderText.text = CLocalizationManager.Instance().GetLocalizedStringForKey(SCCateringOrderManager.Instance.GetEventNameForTruckId(mTruckId));
			SCCateringEventInfo aEvent = SCCateringOrderManager.Instance.GetEventInfo(mTruckId);
			for (int i = 0; i < aEvent.mRecipes.Count; i++)
			{
				GameObject aRow = Instantiate(mListItemPrefab, mListContent.transform);
				aRow.SetActive(true);
				aRow.name = CLocalizationManager.Instance().GetLocalizedStringForKey(SCGameEntityManager.Instance.GetGameEntity((uint)aEvent.mRecipes[i].Key).GetEntityName());
				CateringOrderListItem aItem = aRow.GetComponent<CateringOrderListItem>();
				aItem.mTapDelegate = OnRecipeSelected;
				aItem.Setup(i, mTruckId, i == mSelectedIndex);
				mListItems.Add(aItem);
			}
			mHelpPanel.mHelpButton.onClick.AddListener(OnHelpTapped);
			for (int i = 0; i < mContainers.Count; i++)
			{
				int aIndex = i;
				mContainers[i].mPackage.onClick.AddListener(() => OnContainerTapped(aIndex));
			}
			UpdateContainers();
		}

		private void Update()
		{
			double aTimeLeft = SCCateringOrderManager.Instance.GetEventStartTimeForTruckId(mTruckId) + SCCateringOrderManager.Instance.GetCateringEventDurationForTruckId(mTruckId) - SCGameTimeManager.Instance().GetCurrentTime();
			mTimeLeftText.text = SCUtilities.GetShortStringForTime(System.Math.Max(0.0, aTimeLeft));
			// The order's rewards come once the last container's rewards have flown.
			if (mIsOrderComplete && canSelectRecipeOrContainer)
			{
				mIsOrderComplete = false;
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowCateringCollectionScene(mTruckId);
			}
		}

		public void OnRecipeSelected(object inIndex)
		{
			if (!canSelectRecipeOrContainer)
			{
				return;
			}
			mSelectedIndex = (int)inIndex;
			for (int i = 0; i < mListItems.Count; i++)
			{
				mListItems[i].UpdateItemWithSelection(i == mSelectedIndex);
			}
			UpdateContainers();
		}

		private void UpdateContainers()
		{
			int aRecipeId = SCCateringOrderManager.Instance.GetRecipeIdAtIndexForTruck(mTruckId, mSelectedIndex);
			SCCateringEventInfo aEvent = SCCateringOrderManager.Instance.GetEventInfo(mTruckId);
			mRecipeNameText.text = CLocalizationManager.Instance().GetLocalizedStringForKey(SCGameEntityManager.Instance.GetGameEntity((uint)aRecipeId).GetEntityName());
			List<int> aFilled = SCCateringOrderManager.Instance.GetFilledContainerIndexListForTruckIdAndRecipeId(mTruckId, aRecipeId);
			for (int i = 0; i < mContainers.Count; i++)
			{
				CateringOrderSceneContainer aContainer = mContainers[i];
				bool aIsFilled = aFilled.Contains(i);
				aContainer.mContainerTick.SetActive(aIsFilled);
				aContainer.mHaveText.gameObject.SetActive(!aIsFilled);
				aContainer.mNeedText.gameObject.SetActive(!aIsFilled);
				aContainer.mHaveText.text = SCGameStateManager.Instance.GetCookedRecipeCount((uint)aRecipeId).ToString();
				aContainer.mNeedText.text = string.Format("/{0}", SCCateringOrderManager.Instance.GetRecipePerContainerCountForTruckIdAndRecipeId(mTruckId, aRecipeId));
				aContainer.mCoinText.text = aEvent.mContainerCoins.ToString();
				aContainer.mXpText.text = aEvent.mContainerXp.ToString();
			}
		}

		/// <summary>
		/// Fills the container inIndex of the selected recipe from the cooked stock and pays it; short
		/// of stock, the help alert shows what is missing.
		/// </summary>
		public void OnContainerTapped(int inIndex)
		{
			int aRecipeId = SCCateringOrderManager.Instance.GetRecipeIdAtIndexForTruck(mTruckId, mSelectedIndex);
			if (!canSelectRecipeOrContainer || SCCateringOrderManager.Instance.GetFilledContainerIndexListForTruckIdAndRecipeId(mTruckId, aRecipeId).Contains(inIndex))
			{
				return;
			}
			int aNeedCount = SCCateringOrderManager.Instance.GetRecipePerContainerCountForTruckIdAndRecipeId(mTruckId, aRecipeId);
			if (SCGameStateManager.Instance.GetCookedRecipeCount((uint)aRecipeId) < aNeedCount)
			{
				OnHelpTapped();
				return;
			}
			SCCateringEventInfo aEvent = SCCateringOrderManager.Instance.GetEventInfo(mTruckId);
			SCGameStateManager.Instance.UseRecipe((uint)aRecipeId, aNeedCount);
			SCUserDetailsManager.Instance.AddToCoinsCount(aEvent.mContainerCoins, false, false);
			SCUserDetailsManager.Instance.AddXP(aEvent.mContainerXp);
			SCCateringOrderManager.Instance.FillContainerForTruckId(mTruckId, aRecipeId, inIndex);
			mIsOrderComplete = SCCateringOrderManager.Instance.IsOrderCompleteForTruckId(mTruckId);
			canSelectRecipeOrContainer = false;
			mListItems[mSelectedIndex].UpdateItem();
			UpdateContainers();
			CateringContainerCollectScene aCollect = (CateringContainerCollectScene)ShowCateringDialog("CateringContainerCollectScene", eDialogID.eDialogID_CateringContainerCollect);
			aCollect.SetCoinAndXpValue(aEvent.mContainerCoins, aEvent.mContainerXp);
			aCollect.ShowDialog();
		}

		/// <summary>
		/// The help alert for the selected recipe: servings in stock against those a container needs.
		/// </summary>
		public void OnHelpTapped()
		{
			CateringHelpAlertDialog aAlert = (CateringHelpAlertDialog)ShowCateringDialog("CateringHelpAlertDialog", eDialogID.eDialogID_CateringHelpAlert);
			aAlert.SetRecipeId(mTruckId, SCCateringOrderManager.Instance.GetRecipeIdAtIndexForTruck(mTruckId, mSelectedIndex));
			aAlert.ShowDialog();
		}

		public void OnExtendTimeTapped()
		{
			ShowCateringDialog("CateringExtendTimeDialog", eDialogID.eDialogID_CateringExtendTime).ShowDialog();
		}

		public void OnCancelOrderTapped()
		{
			ShowCateringDialog("CateringCancelEventDialog", eDialogID.eDialogID_CateringCancelEvent).ShowDialog();
		}

		public int GetTruckId()
		{
			return mTruckId;
		}

		private DialogScene ShowCateringDialog(string inPrefabName, eDialogID inDialogId)
		{
			return SceneHandler.Instance().ShowDialogScene(inPrefabName, (int)inDialogId, transform.parent, false);
		}
	}
}
