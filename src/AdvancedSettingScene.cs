/*
 * Builds a settings dialog with two toggle rows, double-tap confirmation and hint system, each
 * made from one prefab and parented under the item panel. Clicking a row flips the stored
 * PlayerPrefs value at once, updates its tick and marks the row changed. The dialog background is
 * then stretched by the rows' combined height. On close, each changed row's OnStateChanged
 * callback runs before the dialog closes, so reporting waits until the player leaves.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Neuron;

namespace StarChef {
	public class AdvancedSettingScene : DialogScene {
		public Text							m_HeaderText;
		public GameObject					m_DialogBg;
		public GameObject					m_ItemPanel;
		public GameObject					m_ItemPrefab;

		/// <summary>
		/// Rows built by SetupScene, in creation order; OnClickCloseBtn walks this list, so a row
		/// left out of it never reports its change.
		/// </summary>
		private List<AdvancedSettingItem>			m_SettingsItems =  new List<AdvancedSettingItem>();

		public override void SetupScene() {
			base.SetupScene ();
			SCTextConfigManager.Instance().ApplyTextToTextComponent( m_HeaderText, "about_scene_header");
			m_HeaderText.text 			= CLocalizationManager.Instance().GetLocalizedStringForKey("ADV_SETTINGS", string.Empty);
			float lItemTotalHeight		=  0f;
			GameObject lDoubleTapItem 	= Instantiate( m_ItemPrefab );
			AdvancedSettingItem lDoubleTapItemInfo = lDoubleTapItem.GetComponent<AdvancedSettingItem>();
			SCTextConfigManager.Instance().ApplyTextToTextComponent(lDoubleTapItemInfo.m_DescriptionText, "about_scene_policy");
			lDoubleTapItemInfo.m_DescriptionText.text = CLocalizationManager.Instance().GetLocalizedStringForKey("DBL_TAP_CONFM_DESC", string.Empty);
			OnOffControl lOnOffControl = lDoubleTapItemInfo.m_CheckBoxTick.GetComponent<OnOffControl>();
			lOnOffControl.SetState(PlayerPrefsManager.Instance().GetDoubleTapRequirementForPlayer());
			Button lCheckBoxButton = lDoubleTapItem.GetComponent<Button>();
			lCheckBoxButton.onClick.RemoveAllListeners();
			// The toggle reads the saved value, writes its inverse and shows that inverse on the
			// tick, so the tick follows storage even if the two had differed.
			lCheckBoxButton.onClick.AddListener( () => 
				{ 
					bool lState = PlayerPrefsManager.Instance().GetDoubleTapRequirementForPlayer(); 
					PlayerPrefsManager.Instance().SetDoubleTapRequirementForPlayer(!lState); 
					// The flag stays true even after the player toggles back to the original
					// value, so the close handler still fires.
					lDoubleTapItemInfo.m_HasChangeState = true;
					lOnOffControl.SetState(!lState);
				} );
			// Runs on close and reports the value stored at that moment, which is the final state
			// after any number of toggles.
			lDoubleTapItemInfo.OnStateChanged = delegate { 
				bool lState = PlayerPrefsManager.Instance().GetDoubleTapRequirementForPlayer(); 
				SCEventManager.Instance.SendSettingsDoubleTapConfirmEvents(lState); 
			};
			lDoubleTapItem.transform.SetParent( m_ItemPanel.transform, false );
			lItemTotalHeight += lDoubleTapItem.GetComponent<RectTransform>().sizeDelta.y;
			m_SettingsItems.Add(lDoubleTapItemInfo);
//and the hintsystem setting;
			GameObject lHintSettingsItem 			= Instantiate( m_ItemPrefab );
			AdvancedSettingItem lHintSettingsInfo 	= lHintSettingsItem.GetComponent<AdvancedSettingItem>();
			SCTextConfigManager.Instance().ApplyTextToTextComponent(lHintSettingsInfo.m_DescriptionText, "hint_sys_text");
			lHintSettingsInfo.m_DescriptionText.text 	= CLocalizationManager.Instance().GetLocalizedStringForKey("HINT_SYS_DESC", string.Empty);
			OnOffControl lHintOnOffControl = lHintSettingsInfo.m_CheckBoxTick.GetComponent<OnOffControl>();
			lHintOnOffControl.SetState(PlayerPrefsManager.Instance().GetHintSystemEnabled());
			Button lHintCheckBoxButton = lHintSettingsItem.GetComponent<Button>();
			lHintCheckBoxButton.onClick.RemoveAllListeners();
			lHintCheckBoxButton.onClick.AddListener( () => 
				{ 
					bool lState = PlayerPrefsManager.Instance().GetHintSystemEnabled(); 
					PlayerPrefsManager.Instance().SetHintSystemEnabled( !lState ); 
					lHintSettingsInfo.m_HasChangeState = true;
					lHintOnOffControl.SetState(!lState);
				} );
			// The hint row gets an empty handler, so closing reports nothing for it; its new value
			// is already saved by the click.
			lHintSettingsInfo.OnStateChanged = delegate { 
			};
				
			lHintSettingsItem.transform.SetParent( m_ItemPanel.transform, false );
			lItemTotalHeight += lHintSettingsItem.GetComponent<RectTransform>().sizeDelta.y;
			m_SettingsItems.Add(lHintSettingsInfo);

			RectTransform lDialogBgTransform = m_DialogBg.GetComponent<RectTransform>();
			// Width is kept and height grows by the summed row heights; e.g. a 400-high background
			// with two 80-high rows becomes 560.
			lDialogBgTransform.sizeDelta = new Vector2(lDialogBgTransform.rect.width, lDialogBgTransform.rect.height + lItemTotalHeight);
		}

		public void OnClickCloseBtn ()
		{
			SCAudioManager.SC_PLAY_SFX ("tap");
			// Only rows that are marked changed and have a callback report; unchanged rows are
			// skipped.
			foreach( AdvancedSettingItem lSettingItem in m_SettingsItems ) {
				if( lSettingItem.m_HasChangeState && lSettingItem.OnStateChanged != null ) {
					lSettingItem.OnStateChanged();
				}
			}
			CloseDialog();
		}
	}
}
