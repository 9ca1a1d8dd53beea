using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	/// <summary>
	/// Picks what an empty chef store slot sells: a row for each item in stock (its name and count);
	/// the picked item's whole stock goes on sale at its full sale price.
	/// </summary>
	public class StoreItemPickScene : DialogScene
	{
		public GameObject m_ItemList;
		public Text m_ItemRowPrefab;

		private int mSlotId;

		public void SetupScene(int inSlotId)
		{
			base.SetupScene();
			mSlotId = inSlotId;
			m_ItemList.RemoveAllChilds();
			foreach(KeyValuePair<uint, uint> aItem in StockItems())
			{
				SCGameEntity aEntity = SCGameEntityManager.Instance.GetGameEntity(aItem.Key);
				Text aRow = Instantiate(m_ItemRowPrefab.gameObject).GetComponent<Text>();
				aRow.text = CLocalizationManager.Instance().GetLocalizedStringForKey(aEntity.GetEntityName()) + " " + aItem.Value + "x";
				m_ItemList.AddChild(aRow.gameObject);
			}
		}

		private List<KeyValuePair<uint, uint>> StockItems()
		{
			List<KeyValuePair<uint, uint>> aItems = new List<KeyValuePair<uint, uint>>(SCGameStateManager.Instance.GetCookedRecipes());
			aItems.AddRange(SCGameStateManager.Instance.GetAvailableIngredients());
			return aItems.FindAll(aItem => aItem.Value > 0 && SCGameEntityManager.Instance.GetGameEntity(aItem.Key) != null);
		}

		/// <summary>
		/// A row's tap: the item goes on sale in the slot.
		/// </summary>
		public void OnItemPicked(int inEntityId)
		{
			int aCount = SCGameStateManager.Instance.GetAvailableCount((uint)inEntityId);
			SCGameEntity aEntity = SCGameEntityManager.Instance.GetGameEntity((uint)inEntityId);
			ChefStoreScene aChefStore = SceneHandler.Instance().GetDialogScene<ChefStoreScene>(SCScenes.Type.CHEF_STORE);
			if(aCount > 0 && aEntity != null && aChefStore != null)
			{
				aChefStore.PlaceItemForSale(mSlotId, inEntityId, aCount, aEntity.GetMaximumSalePrice() * aCount);
			}
			CloseDialog();
		}
	}
}
