/*
 * Shows a countdown dialog for an appliance being delivered and lets the player pay cash to finish
 * the delivery at once. SetupScene must run first: it stores the object id, fills the name and
 * image, and wires the button to HandleButtonAction. Update then re-reads the object every frame,
 * redraws the time and progress, and writes the current cash price into mCashRequired, which the
 * tap handlers later check and charge. A tap may need a second confirming tap, tracked in
 * mHasTappedOnce, before InstantDeliveryButtonTapped spends the cash.
 */
using UnityEngine;
using Neuron.Core;
using Multimap.Core;
using Multimap.Lib;
using UnityEngine.UI;

namespace StarChef
{
	public class ApplianceDeliveryStatusScene :DialogScene
	{
		public new ApplianceDeliveryStatusSceneTags m_SceneTag = new ApplianceDeliveryStatusSceneTags();
		/// <summary>
		/// Cash price of finishing now; it stays 0 until an Update with a started timer sets it, so
		/// a tap before that is checked against 0.
		/// </summary>
		int mCashRequired;
		int mSelectedApplianceObjectID;
		bool mHasTappedOnce;
		public ApplianceDeliveryStatusScene()
		{
            CanCloseDialogForOutsideTap = true;
            mBGColor = Neuron.CGeometry.CRectMake (0, 0, 0, 0);
			mCashRequired = 0;
			mHasTappedOnce = false;
		}
		public void SetupScene(int inApplianceObjectID)
		{
			mSelectedApplianceObjectID = inApplianceObjectID;
			SCGameObject selectedGameObject = SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);

			SCGameEntity entity =  selectedGameObject.GetGameEntityRef ();
			string imagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeAppliance, 0);
			imagePath += "/"+entity.GetImageName(0);;
			m_SceneTag.m_ProgressBar.fillAmount = 0;
			m_SceneTag.m_NameText.text = CLocalizationManager.Instance().GetLocalizedStringForKey(entity.GetEntityName(), string.Empty);

			UIUtilities.FillApplianceImage (m_SceneTag.m_Image1.GetComponent<Image>(), entity);
			// Listeners are cleared first, so calling SetupScene again does not stack a second
			// purchase handler on the button.
			m_SceneTag.m_InsantDeliveryButton.onClick.RemoveAllListeners ();
			m_SceneTag.m_InsantDeliveryButton.onClick.AddListener(()=>{
				HandleButtonAction(0);
			});
		}

		public override void DialogShowComplete(object inObject)
		{
			base.DialogShowComplete(inObject);
		}
		
		public void OnInstantDeliveryButtonTapped()
		{
			// Confirmation is asked only when the player's setting requires it and the player can
			// afford the price; every other tap goes straight through, which opens the store when
			// cash is short.
			if (PlayerPrefsManager.Instance ().GetDoubleTapRequirementForPlayer ()
				&& SCUserDetailsManager.Instance.GetCashCount() >= mCashRequired)
			{
				if (mHasTappedOnce)
				{
					mHasTappedOnce = false;
					InstantDeliveryButtonTapped();
				}
				else
				{
					mHasTappedOnce = true;
					SCUtilities.ShowFlyingTextForObject(m_SceneTag.m_InsantDeliveryButton.gameObject, "TAP_TO_CONFIRM", false);
					AnimationManager.Instance().LoadGuideAnimationForElement(m_SceneTag.m_InsantDeliveryButton.gameObject, "guide/button_resize_anim", true);
				}
			}
			else
			{
				InstantDeliveryButtonTapped();
			}
		}
		
		public void InstantDeliveryButtonTapped()
		{
			int availableCash = SCUserDetailsManager.Instance.GetCashCount();
			// On success the station is marked delivered, the cash is spent and two events report
			// the amount; on shortage the dialog closes and the cash store opens instead.
			if(availableCash >= mCashRequired)
			{
				SCCookingStationObject station = (SCCookingStationObject)SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
				station.ShowApplianceIsDelivered();
				SCAudioManager.SC_PLAY_SFX("sfx_instant_complete");
				SCUserDetailsManager.Instance.SpendCash(mCashRequired);
				SCUtilityItem tempObj = (SCUtilityItem)station.GetGameEntityRef();
				SCEventManager.Instance.SendInstantOptionUsedEvent((int)SCGameInstantableTypes.eSCInstantableTypeAppliance,
				                                                   tempObj.GetEntityName(), mCashRequired);
				SCEventManager.Instance.SendCashSinksByLevelEvent((int)SCGenericInAppPurchaseTypes.eApplianceInstant, mCashRequired);
				
				CloseDialog();
			}
			else
			{
				CloseDialog();
				SCUserInterfaceManager.Instance().GetUserInterfaceScene().ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
			}
		}
		
		public void HandleButtonAction(int inButtonTag)
		{
			SCAudioManager.SC_PLAY_SFX ("sfx_instant_complete");
			OnInstantDeliveryButtonTapped();
			
		}
		
		public void Update()
		{
			SCGameObject gameObject = null;
			gameObject = SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedApplianceObjectID);
			
			if(gameObject != null)
			{
				SCGameEntity ent = gameObject.GetGameEntityRef ();
				
				double currTime = SCGameTimeManager.Instance().GetCurrentTime();
				string time = string.Empty;
				
				// With a start time of 0 or less, the text, bar and price keep their previous
				// values.
				if(gameObject.GetObjectStateStartTime() > 0)
				{
					int totalTime = ent.GetBuildTime();
					// Example: a build time of 3600 s started 600 s ago leaves 3000 s, giving a
					// fill of (3600-3000)/3600, about 0.17.
					int remainingTime = ent.GetBuildTime() - (int)(currTime - gameObject.GetObjectStateStartTime());
					time = SCUtilities.GetShortStringForTime(remainingTime);
					
					// At zero or below the dialog closes before the labels are touched.
					if (remainingTime < 1 )
					{
						CloseDialog ();
						return;
					}
					
					m_SceneTag.m_TimeRemainingText.text = time;
					float per = (float)(totalTime-remainingTime)/(float)totalTime;
					m_SceneTag.m_ProgressBar.fillAmount = per;
					// The price follows the remaining time each frame, so the amount shown and
					// charged shrinks as delivery nears.
					mCashRequired = (int) SCGameVariablesConfigManager.Instance().GetEquivalentCashForTime((uint)remainingTime, SCTimeLinearType.eSCPurposeApplianceConstruction);
					m_SceneTag.m_InsantDeliverText.text=  string.Format("{0:n0}",mCashRequired);
					
				}
			}
		}
		
		
	}
}
