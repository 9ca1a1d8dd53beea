/*
 * Asks for coins to clean a dirty pool, as the parking lot dirty dialog does for the lot.
 * SetupScene shows the localized texts and the coin cost and wires the button. Paying spends the
 * coins, moves the party to the maintenance state and closes through the overridden CloseDialog.
 */
using UnityEngine;
using UnityEngine.UI;
using Multimap.Core;
using Neuron.Core;

namespace StarChef
{
	public class PoolPartyDirtyDialog : DialogScene
	{
		public Text m_HeaderText;
		public Text m_DescriptionText;
		public Text m_PopupCoinAmountText;
		public Button m_PopupButton;
		
		public PoolPartyDirtyDialog()
		{
            CanCloseDialogForOutsideTap = true;
            mBGColor = Neuron.CGeometry.CRectMake (0, 0, 0, 0);
		}
		
		public override void Awake()
		{
			base.Awake ();
			PauseRenderMapOnDialogDisplay = false;
		}
		
		public override void SetupScene()
		{
			base.SetupScene();
			
			SCUserPoolPartyInfo info = SCUserDetailsManager.Instance.GetPoolPartyInfo ();
			
			GameObject_Ext.SetText(m_HeaderText, CLocalizationManager.Instance().GetLocalizedStringForKey("PP_DIRTY_HD", string.Empty));
			GameObject_Ext.SetText(m_DescriptionText, CLocalizationManager.Instance().GetLocalizedStringForKey("PP_DIRTY_DESC", string.Empty));
			
			m_PopupCoinAmountText.text = string.Format("{0:n0}", info.GetMaintenanceCoins ());
			
			// Listeners are removed first so a repeated setup leaves one handler.
			m_PopupButton.onClick.RemoveAllListeners ();
			m_PopupButton.onClick.AddListener (() => {
				OnPopupButtonClick (m_PopupButton.gameObject);
			});
		}
		
		public override void CloseDialog()
		{
			SCUserPoolPartyInfo info = SCUserDetailsManager.Instance.GetPoolPartyInfo ();
			
			// Only while the party is dirty does closing reveal the first pool object's child
			// tagged 11561, and only if that child is hidden.
			if (info.GetState () == (int)SCPartyState.eSCpStateDirty)
			{
				System.Collections.Generic.List<SCGameObject> gos = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(SCPoolPartyManager.kPoolEntityID);
				if (gos.Count > 0)
				{
					SCGameObject go  = gos[0];
					Neuron.CRenderElement re = go.GetRenderElementRef();
					
					Neuron.CRenderElement childRE = re.ChildWithTag(11561);
					if (childRE != null && !childRE.IsVisible())
					{
						childRE.SetIsVisible(true);
					}
				}
			}
			
			base.CloseDialog ();
		}
		
		public void OnPopupButtonClick(GameObject inButton)
		{
			SCAudioManager.SC_PLAY_SFX ("tap");
			
			SCUserPoolPartyInfo info = SCUserDetailsManager.Instance.GetPoolPartyInfo ();
			int coins = info.GetMaintenanceCoins ();
			
			int value = SCUserDetailsManager.Instance.GetCoinsCount ();
			
			// Equal cost and balance is enough; otherwise the coin store opens and the dialog
			// stays open. Unlike the parking lot version, no spend event is sent.
			if (coins <= value)
			{
				SCUserDetailsManager.Instance.SpendCoins(coins);
				SCPoolPartyManager.Instance.SetPartyState((int)SCPartyState.eSCpStateMaintenance);
				CloseDialog ();
			}
			else
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCoins);
			}
		}
	}
}
