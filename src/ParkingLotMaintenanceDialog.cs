/*
 * Shows the parking lot maintenance countdown and lets the player skip it for cash. SetupScene
 * fills the header, price, remaining time and icon, then wires the instant button. Update
 * refreshes the bar, price and time every frame and closes the dialog once maintenance is no
 * longer active. The price is the cash equivalent of the remaining time, computed again at each
 * step rather than stored, so what is shown and charged follows the clock. A purchase may need a
 * confirming second tap, tracked in mHasTappedOnce.
 */
using UnityEngine;
using UnityEngine.UI;

namespace StarChef
{
	public class ParkingLotMaintenanceDialog : DialogScene
	{
		public Image m_ProgressBar;
		public Image AmountIcon;
		public Image m_Icon;
		public Button m_InstantButton;
		public Text m_HeaderText;
		public Text m_InstantText;
		public Text m_TimeRemainingText;
		/// <summary>
		/// True between the first and second tap when confirmation is required.
		/// </summary>
		bool mHasTappedOnce;
		
		public ParkingLotMaintenanceDialog()
		{
            CanCloseDialogForOutsideTap = true;
            mBGColor = Neuron.CGeometry.CRectMake (0, 0, 0, 0);
			mHasTappedOnce = false;
		}
		
		public override void SetupScene()
		{
			base.SetupScene();
			
			SCUserParkingLotInfo info = SCUserDetailsManager.Instance.GetParkingLotInfo ();
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_HeaderText, "pp_mnt_hd", false, false, false);
			// Set after the config call, so the localized header is the text left in place.
			GameObject_Ext.SetText(m_HeaderText, CLocalizationManager.Instance().GetLocalizedStringForKey("PP_MNT_HD", string.Empty));
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_InstantText, "pp_mnt_inst", false, false, false);
			m_InstantText.text = string.Format("{0}", SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)info.GetRemainingMaintenanceTime(), SCTimeLinearType.eSCPurposeTerrainConstruction));
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_TimeRemainingText, "pp_mnt_tme", false, false, false);
			m_TimeRemainingText.text = SCUtilities.GetShortStringForTime(info.GetRemainingMaintenanceTime ());
			
			// The load callback records each loaded texture's name in mLoadedTextureNames once,
			// skipping a null list, a null texture and names already present.
			UIUtilities.FillImage (m_Icon, 
			                       "assets/images/ui_graphics/common/callout_wake_up.png",
			                       (Texture2D texObj) => {
				if (mLoadedTextureNames != null && texObj != null)
				{
					if (!mLoadedTextureNames.Contains(texObj.name))
					{
						mLoadedTextureNames.Add(texObj.name);
					}
				}
			},
			"gen_texture/",
			true);
			
			// Listeners are cleared first so a repeated setup leaves only one handler.
			m_InstantButton.onClick.RemoveAllListeners ();
			m_InstantButton.onClick.AddListener (() => {
				OnInstantButtonClick (m_InstantButton.gameObject);
			});
		}
		
		public void OnInstantButtonClick(GameObject inButton)
		{
			SCAudioManager.SC_PLAY_SFX ("tap");
			
			
			SCUserParkingLotInfo info = SCUserDetailsManager.Instance.GetParkingLotInfo ();
			// Computed at tap time so the affordability check uses the current price.
			int remaining = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)info.GetRemainingMaintenanceTime(), SCTimeLinearType.eSCPurposeTerrainConstruction);
			
			// Only an affordable purchase with the double-tap setting on needs confirming; every
			// other tap goes straight to InstantButtonClick, where a short balance opens the
			// store.
			if (PlayerPrefsManager.Instance ().GetDoubleTapRequirementForPlayer ()
				    && SCUserDetailsManager.Instance.GetCashCount () >= remaining)
			{ 
				if (mHasTappedOnce)
				{
					mHasTappedOnce = false;
					InstantButtonClick(inButton);
				}
				else
				{
					mHasTappedOnce = true;
					SCUtilities.ShowFlyingTextForObject(m_InstantButton.gameObject, "TAP_TO_CONFIRM", false);
					AnimationManager.Instance().LoadGuideAnimationForElement(m_InstantButton.gameObject, "guide/button_resize_anim", true);
				}
			}
			else
			{
				InstantButtonClick(inButton);
			}
		}
		
		public void InstantButtonClick(GameObject inButton)
		{
			SCAudioManager.SC_PLAY_SFX ("tap");
			
			SCUserParkingLotInfo info = SCUserDetailsManager.Instance.GetParkingLotInfo ();
			// Recomputed here as well, so the amount spent is the price at the moment of the
			// confirming tap.
			int remaining = (int)SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)info.GetRemainingMaintenanceTime(), SCTimeLinearType.eSCPurposeTerrainConstruction);
			
			if (remaining <= SCUserDetailsManager.Instance.GetCashCount())
			{
				SCUserDetailsManager.Instance.SpendCash(remaining);
				// After paying, the lot is set to state 0 and the spend is reported with the value
				// 30 before closing.
				SCParkingLotManager.Instance.SetParkingLotState(0);
				SCEventManager.Instance.SendCashSinksByLevelEvent(30, remaining);
				
				CloseDialog ();
			}
			else
			{
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
			}
		}
		
		public override void CloseDialog()
		{
			SCUserParkingLotInfo info = SCUserDetailsManager.Instance.GetParkingLotInfo ();
			
			// While maintenance is still running, closing makes the first parking lot object's
			// child with tag 12563 visible if it is hidden; nothing here hides it.
			if (info.IsMaintenanceActive ())
			{
				System.Collections.Generic.List<SCGameObject> gos = SCGameObjectManager.Instance.GetGameObjectsOfEntityId(SCParkingLotManager.kParkingLotEntityID);
				if (gos.Count > 0)
				{
					SCGameObject go  = gos[0];
					Neuron.CRenderElement re = go.GetRenderElementRef();
					
					Neuron.CRenderElement childRE = re.ChildWithTag(12563);
					if (childRE != null && !childRE.IsVisible())
					{
						childRE.SetIsVisible(true);
					}
				}
			}
			
			base.CloseDialog ();
		}
		
		void Update()
		{
			SCUserParkingLotInfo info = SCUserDetailsManager.Instance.GetParkingLotInfo ();
			
			if (info.IsMaintenanceActive ())
			{
				// Fill is elapsed over total: a duration of 600 s with 150 s left gives 450/600 =
				// 0.75.
				m_ProgressBar.fillAmount = (float)((info.GetMaintenanceDuration () - info.GetRemainingMaintenanceTime ()) / (float)info.GetMaintenanceDuration ());
				m_InstantText.text = string.Format("{0}", SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)info.GetRemainingMaintenanceTime(), SCTimeLinearType.eSCPurposeTerrainConstruction));
				m_TimeRemainingText.text = SCUtilities.GetShortStringForTime(info.GetRemainingMaintenanceTime ());
			}
			else
			{
				// Once maintenance ends, the dialog closes itself on that frame.
				CloseDialog ();
			}
		}
	}
}
