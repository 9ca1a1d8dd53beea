/*
 * Shows how far a special decorative object has got toward producing its reward. SetupScene stores
 * the object id, picks a currency icon from the kind of item earned, and shows the name and a
 * starting count of 0 out of the earned quantity. Update then reads the object every frame,
 * redraws the time, the progress and how many items are ready, and closes the dialog as the timer
 * runs out.
 */
using UnityEngine;
using System.Collections.Generic;
using Neuron.Core;

namespace StarChef
{
	public class SplDecorativeStatusScene : DialogScene
	{
		/// <summary>
		/// Read by Update every frame; only SetupScene sets it.
		/// </summary>
		private int mSelectedObjectID;
		public SplDecorativeStatusSceneTags m_Tags;

		public SplDecorativeStatusScene ()
		{
            CanCloseDialogForOutsideTap = true;
            mBGColor = Neuron.CGeometry.CRectMake (0, 0, 0, 0);
		}
		
		public override void Awake ()
		{
			base.Awake ();
			
			// Set again after base.Awake, on top of the constructor's assignment.
			CanCloseDialogForOutsideTap = true;
		}
		
		public void SetupScene( int inObjectID)
		{
			// The zero rect is applied again here as well as in the constructor.
			mBGColor = Neuron.CGeometry.CRectMake (0, 0, 0, 0);
			mSelectedObjectID = inObjectID;
			SCGameObject selectedGameObject = SCGameObjectManager.Instance.GetGameObjectFromId((uint)inObjectID);
			SCGameEntity gameEntity =  selectedGameObject.GetGameEntityRef ();
			string imagePath = string.Empty;
			// Only XP, cash and upgrade-component rewards get an icon path; any other type, an
			// empty entity list or a null first entity leaves imagePath empty.
			switch (((SCUtilityItem)gameEntity).GetTypeOfItemEarned ()) {
			case (int)SCItemEarnedType.eSCItemEarnedTypeXP:
				
				List<SCGameEntity> xpGameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeCollectible, 
				                                                                                    (int)SCAppFlowCollectibleEntities.eSCAppFlowCollectibleEntities_Xp_Bonus);
				if(xpGameEntityList.Count > 0)
				{
					SCGameEntity entity = xpGameEntityList[0];
					if(entity != null)
					{
						imagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeCollectible, (int)SCAppFlowCollectibleEntities.eSCAppFlowCollectibleEntities_Xp_Bonus);
						// XP and cash use fixed file names in the collectible folder, while the
						// star piece case takes its file name from its entity.
						imagePath += "/"+ "xp_icon.png";
						
					}
				}
				break;
				case (int)SCItemEarnedType.eSCItemEarnedTypeCash:
				List<SCGameEntity> cashGameEntityList = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeCollectible, (int)
				                                                                                       SCAppFlowCollectibleEntities.eSCAppFlowCollectibleEntities_Cash_Bonus);
				if(cashGameEntityList.Count > 0)
				{
					SCGameEntity entity = cashGameEntityList[0];
					if(entity != null)
					{
						imagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeCollectible, 
						                                                      (int)SCAppFlowCollectibleEntities.eSCAppFlowCollectibleEntities_Cash_Bonus);
						imagePath += "/"+"cash_pack_0002.png";
						
					}
				}
				break;
				case (int)SCItemEarnedType.eSCItemEarnedTypeUpgradeComponent:
				List<SCGameEntity> component = SCGameEntityManager.Instance.GetGameEntityList(SCGameEntityTypes.eSCGameEntityTypeCollectible, (int)
				                                                                              SCAppFlowCollectibleEntities.eSCAppFlowCollectibleEntities_StarPiece);
				if(component.Count > 0)
				{
					SCGameEntity entity = component[0];
					if(entity != null)
					{
						imagePath = SCGameEntityManager.Instance.GetImagePath(SCGameEntityTypes.eSCGameEntityTypeCollectible, (int)SCAppFlowCollectibleEntities.eSCAppFlowCollectibleEntities_StarPiece);
						imagePath += "/"+entity.GetImageName(0);
						
					}
				}
				break;
			}
			
			m_Tags.m_ProgressBarFill.fillAmount = 0;
			m_Tags.m_DecorativeNameText.text = CLocalizationManager.Instance().GetLocalizedStringForKey(gameEntity.GetEntityName(), string.Empty);
			// The count starts at 0 and is replaced once Update sees a started timer.
			m_Tags.m_CurrencyText.text = string.Format("0/{0}",((SCUtilityItem)gameEntity).GetQtyOfItemEarned());

			UIUtilities.FillImage (m_Tags.m_CurrencyImg.GetComponent<UnityEngine.UI.Image>(),
			                       imagePath,
			                       null,
			                       "gen_texture/",
			                       true);
		}
		
		public override void CloseDialog ()
		{
			base.CloseDialog ();
			
		}
		
		public void Update()
		{
			SCGameObject gameObject = null;
			gameObject = SCGameObjectManager.Instance.GetGameObjectFromId((uint)mSelectedObjectID);
			// The as-cast skips ids that are missing or belong to another object type.
			if(gameObject as SCSpecialDecorativeObject != null)
			{
				SCSpecialDecorativeObject specialDecorativeObj = (SCSpecialDecorativeObject)gameObject;
				SCUtilityItem gameEntity = (SCUtilityItem)specialDecorativeObj.GetGameEntityRef ();
				double currTime = SCGameTimeManager.Instance().GetCurrentTime();
				
				string time = string.Empty;
				// A start time of 0 or less leaves every label unchanged.
				if(specialDecorativeObj.GetSpecialDecorativeGeneStartTime() > 0L)
				{
					int totalTime = gameEntity.GetDuraToEarnItem ();
					int remainingTime = totalTime - (int)(currTime - specialDecorativeObj.GetSpecialDecorativeGeneStartTime());
					time = SCUtilities.GetShortStringForTime(remainingTime);
					
					// Closes at 1 s or less, one second before the appliance dialog's zero check
					// would.
					if (remainingTime <= 1)
					{
						CloseDialog ();
						return;
					}
					m_Tags.m_TimeRemainingText.text = time;
					float percentageReady = (float)(totalTime-remainingTime)/(float)totalTime;
					m_Tags.m_ProgressBarFill.fillAmount = percentageReady;
					int itemQty = gameEntity.GetQtyOfItemEarned ();
					// The ready count truncates: 1000 s duration with 250 s elapsed leaves 750 s,
					// a fraction of 0.25, and with a quantity of 10 shows 2/10.
					int itemReady = (int)(percentageReady * itemQty);
					
					m_Tags.m_CurrencyText.text = itemReady.ToString() + "/" + itemQty.ToString();
				}
			}
		}
	}
}
