/*
 * Lets the player pay cash to empty a chef store sale slot. SetupScene resets state, applies
 * localized text and wires the close and remove buttons to HandleButtonAction;
 * LoadDetailsForStoreSlot must run after it, because Initialize resets mSlotId. Remove goes
 * through OnRemoveItemFromSlot, which can require a confirming second tap, then RemoveItemFromSlot
 * either spends cash and clears the slot or opens the cash purchase scene. mSlotId is the shared
 * state that every action reads.
 */
using UnityEngine;
using UnityEngine.UI;
using Neuron;

namespace StarChef {
	public class ChefStoreItemRemoveDialog : DialogScene {

		//*****************************************************************
		// Private Members
		private		int		mSlotId;
		
		//*****************************************************************
		// Public Members
		public ChefStoreItemRemoveDialogTags m_RemoveDialog;

		/// <summary>
		/// Set by the first tap of a double-tap confirmation and cleared by the confirming tap or
		/// by Initialize.
		/// </summary>
		private		bool	mHasTappedOnce;
		
		//******************************************************************************
		//	Initialize the dialog
		private void Initialize() {
			// -1 holds until LoadDetailsForStoreSlot stores a real slot id.
			mSlotId=-1;	
			mHasTappedOnce = false;
		}
		
		//******************************************************************************
		//	To setup the initial state for this dialog, and all the things which are required accordingly.
		public override void SetupScene() {
			base.SetupScene();			
			Initialize();			
			
			//Update text fields with localized strings
			SCTextConfigManager.Instance ().ApplyTextToTextComponent (m_RemoveDialog.m_Secondary, "store_itm_rmv_warning");
			SCTextConfigManager.Instance ().ApplyTextToTextComponent (m_RemoveDialog.m_Primary,  "store_itm_rmv_header");						
			SCTextConfigManager.Instance ().ApplyTextToTextComponent (m_RemoveDialog.m_ItemCount, "store_itm_rmv_item_count", true);			
			SCTextConfigManager.Instance ().ApplyTextToTextComponent (m_RemoveDialog.m_CashVal,   "store_itm_rmv_cash_val",true);			
			
			// These run after the config calls above, so for primary and secondary these localized
			// strings replace whatever text was applied there.
			m_RemoveDialog.m_Header.text   = CLocalizationManager.Instance().GetLocalizedStringForKey("STORE_ITEM_REM_MAIN_HDR");
			m_RemoveDialog.m_Primary.text  = CLocalizationManager.Instance().GetLocalizedStringForKey("STORE_ITEM_REM_HDR");
			m_RemoveDialog.m_Secondary.text= CLocalizationManager.Instance().GetLocalizedStringForKey("STORE_ITEM_REM_WARN");
						
			if(m_RemoveDialog.m_CloseBtn!=null && m_RemoveDialog.m_CloseBtn.GetComponent<Button>() != null) {
				Button tCloseButton = m_RemoveDialog.m_CloseBtn.GetComponent<Button>();
				tCloseButton.onClick.RemoveAllListeners ();
				// Tag 0 closes and tag 1 removes, matching the switch in HandleButtonAction.
				tCloseButton.onClick.AddListener(() => {HandleButtonAction(0);});
			}
			
			if(m_RemoveDialog.m_RemoveBtn!=null && m_RemoveDialog.m_RemoveBtn.GetComponent<Button>() != null) {
				Button tRemoveButton = m_RemoveDialog.m_RemoveBtn.GetComponent<Button>();
				tRemoveButton.onClick.RemoveAllListeners ();
				tRemoveButton.onClick.AddListener(() => {HandleButtonAction(1);});
			}
		}
		
		
		
		//******************************************************************************
		//	Load Details Of Item for slot and UI to show appropriately
		public void LoadDetailsForStoreSlot(int inSlotId) {
			// The id is stored even when the slot info lookup below returns null, so later button
			// actions still target it.
			mSlotId = inSlotId;
			SCChefStoreSlotInfo 	tSlotInfo = SCChefStoreManager.Instance.GetSaleSlotInfo(inSlotId);						
			
			if(tSlotInfo!=null) {
				SCGameEntity	tEntity = SCGameEntityManager.Instance.GetGameEntity((uint)tSlotInfo.mItermID);
				
				//Item Image
				m_RemoveDialog.m_ItemImage.RemoveAllChilds();
				m_RemoveDialog.m_ItemImage.GetComponent<Image>().color = Color.white;				
				SCGameObjectManager.Instance.FillItemForElement(m_RemoveDialog.m_ItemImage.GetComponent<Image>(),tEntity.GetEntityType(),tSlotInfo.mItermID,true);
				
				//Item count text
				m_RemoveDialog.m_ItemCount.text = Neuron.CUtilities.CStringWithFormat("%d",tSlotInfo.mSaleCount);
				
				//Cash Val
				int tCashVal = SCGameVariablesConfigManager.Instance().GetCashToEmptyChefStoreSlot();
				// Same config value that RemoveItemFromSlot charges, so the shown cost matches
				// what is spent.
				m_RemoveDialog.m_CashVal.text =Neuron.CUtilities.CStringWithFormat("%d",tCashVal);				
			}
		}
		
		//******************************************************************************
		//	Called when a button of any type is clicked
		public void HandleButtonAction(int inButtonTag) {
			
			// Tags other than 0 and 1 do nothing.
			switch(inButtonTag) {
			case 1 :				
				SCAudioManager.SC_PLAY_SFX("sfx_item_collection");					
				OnRemoveItemFromSlot();
				break;
			case 0 :
				
				// Closing refreshes the slot in the chef store scene only if that scene is active,
				// so its view is current after the dialog goes away.
				ChefStoreScene tChefStoreScene = SceneHandler.Instance().GetDialogScene<ChefStoreScene>(SCScenes.Type.CHEF_STORE);
				if(tChefStoreScene!=null && tChefStoreScene.gameObject.activeSelf==true) {
					tChefStoreScene.UpdateItemAtIndex(mSlotId);				
				}	
				CloseDialog();
				break;
			}			
		}
		
		//******************************************************************************
		//	Update Item for slot and remove it after get cash
		public void OnRemoveItemFromSlot() {
			SCChefStoreSlotInfo 	tSlotInfo = SCChefStoreManager.Instance.GetSaleSlotInfo(mSlotId);			
			// With no slot info, nothing happens and the dialog stays open.
			if(tSlotInfo != null) {

				int tCashVal = SCGameVariablesConfigManager.Instance().GetCashToEmptyChefStoreSlot();

				// The confirming tap is asked for only when the player pref requires it and the
				// player can afford the cost; otherwise one tap proceeds, which in the
				// unaffordable case leads to the purchase scene.
				if(PlayerPrefsManager.Instance().GetDoubleTapRequirementForPlayer() && SCUserDetailsManager.Instance.GetCashCount () >= tCashVal) {
				
					// First tap: flag set, "TAP_TO_CONFIRM" text and a guide animation shown;
					// second tap: flag cleared and removal performed.
					if(!mHasTappedOnce)
					{
						mHasTappedOnce = true;
						SCUtilities.ShowFlyingTextForObject(m_RemoveDialog.m_RemoveBtn, "TAP_TO_CONFIRM");
						AnimationManager.Instance().LoadGuideAnimationForElement(m_RemoveDialog.m_RemoveBtn,"guide/button_resize_anim");
					}
					else
					{
						mHasTappedOnce = false;
					
						RemoveItemFromSlot();
					}
				}
				else 
				{
					RemoveItemFromSlot();
				}
			}
		}
		
		public void RemoveItemFromSlot()
		{
			SCChefStoreSlotInfo 	tSlotInfo = SCChefStoreManager.Instance.GetSaleSlotInfo(mSlotId);			
			if(tSlotInfo != null) {
				
				ChefStoreScene tChefStoreScene = SceneHandler.Instance().GetDialogScene<ChefStoreScene>(SCScenes.Type.CHEF_STORE);	

				int tCashVal = SCGameVariablesConfigManager.Instance().GetCashToEmptyChefStoreSlot();
				
				// Cash is checked here too, since this method is public and can be reached without
				// the check above.
				if(SCUserDetailsManager.Instance.GetCashCount() >= tCashVal) {

					// Cash is spent and events are sent before the slot is cleared, so the events
					// read slot count and price before ClearAnItemKeptForSale runs.
					SCUserDetailsManager.Instance.SpendCash(tCashVal,true);
					SCEventManager.Instance.SendCashSinksByLevelEvent(SCGameFeatureType.CHEF_STORE, tCashVal);

					SCGameEntity previewItem = SCGameEntityManager.Instance.GetGameEntity((uint)tSlotInfo.mItermID);
					// Stays null if the entity lookup fails; the clear-slot event is still sent.
					string clearedItemName = null;
					if(previewItem != null)
					{
						clearedItemName = previewItem.GetEntityName();
					}
					SCEventManager.Instance.SendChefStore_ClearSlotEvent(clearedItemName, tSlotInfo.mSaleCount, tSlotInfo.mSalePrice);
					SCAudioManager.SC_PLAY_SFX("sfx_instant_complete");
					if(tChefStoreScene!=null && tChefStoreScene.gameObject.activeSelf==true) {
						// The scene's UpdateItemAtIndex is passed as the callback only while the
						// chef store scene is active; otherwise null.
						SCChefStoreManager.Instance.ClearAnItemKeptForSale(mSlotId,new CSelectorWithParam(tChefStoreScene.UpdateItemAtIndex));						
					}
					else {
						SCChefStoreManager.Instance.ClearAnItemKeptForSale(mSlotId, null);						
					}
				}
				else
				{
					// Not enough cash: refresh the slot view and open the cash purchase scene
					// instead.
					SCAudioManager.SC_PLAY_SFX("tap");
					if(tChefStoreScene!=null && tChefStoreScene.gameObject.activeSelf==true)
					{
						tChefStoreScene.UpdateItemAtIndex(mSlotId);				
					}
					
					SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
				}
			}			
			// Runs on every path, including when slot info is null.
			CloseDialog();
		}
	}
}
