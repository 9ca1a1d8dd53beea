/*
 * Offers the player the advanced board. Yes places it and marks the unlock as visited. No, or the
 * close button, counts as a rejection, which may show a tutorial step. Either way the dialog
 * closes. Texts come from localization keys in SetupScene, and the board image is loaded in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using Neuron;

namespace StarChef
{
	public class RestaurantBoardPlacementScene : DialogScene
	{
		public Button mYesButton;
		public Button mNoButton;
		public Image mBoardImage;
		public Text mPrimaryText;
		public Text mSecondaryText;
		public Text mHeaderText;
		public Button mCloseButton;
		public Text mBoardNameText;
		public Text mYesText;
		public Text mNoText;

		public override void Awake()
		{
			base.Awake();
			// Tapping outside the dialog can't close it, so it ends only through the three
			// buttons, each of which runs AcceptOffer or RejectOffer first.
			CanCloseDialogForOutsideTap = false;
		}
		
		// Use this for initialization
		void Start ()
		{
			mYesButton.onClick.AddListener(() => {
				AcceptOffer();
				CloseDialog();
			});
			mNoButton.onClick.AddListener(() => {
				RejectOffer();
				CloseDialog();
			});
			// Closing counts as rejecting, so it triggers the same tutorial check as No.
			mCloseButton.onClick.AddListener(() => {
				RejectOffer();
				CloseDialog();
			});

			SCGameEntity boardEntity = SCGameEntityManager.Instance.GetGameEntity((uint)SC_ENTITIES.SC_ENTITY_ID_BOARD_ADVANCED);
			LoadEntityImageToElement(boardEntity, mBoardImage, true); 
		}

		public override void SetupScene()
		{
			base.SetupScene();
			    
			mPrimaryText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("ENT_BOARD_PLCMNT_PRMRY_TXT"));
			mSecondaryText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("ENT_BOARD_PLCMNT_SCNDRY_TXT"));
			mHeaderText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("ENT_BOARD_PLCMNT_HEADER"));
			mBoardNameText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("ENT_NAME_BOARD_02"));
			mYesText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("YES"));
			mNoText.SetText(CLocalizationManager.Instance().GetLocalizedStringForKey("NO"));
		}

		public override void DialogShowWillStart(object inObject)
		{
			base.DialogShowWillStart(inObject);
		}

		public override void DialogShowComplete(object inObject)
		{
			base.DialogShowComplete(inObject);
		}

		public void AcceptOffer()
		{
			// Adds the advanced board as a terrain game object, then marks that entity visited
			// among unlocked entities.
			SCUserInterfaceManager.Instance().AddNewGameObject(SCGameEntityTypes.eSCGameEntityTypeTerrain, (uint)SC_ENTITIES.SC_ENTITY_ID_BOARD_ADVANCED, true);
			SCGameStateManager.Instance.MarkAsVisitedForUnlockedEnity((uint)SC_ENTITIES.SC_ENTITY_ID_BOARD_ADVANCED);
			
		}
		
		public void RejectOffer()
		{
			// The step is shown only while it isn't completed, so a repeated rejection doesn't
			// show it again once it is done.
			if (!SCTutorialManager.Instance().IsTutorialStepCompleted(181))
			{
				SCTutorialManager.Instance().ShowTutorialStep(181);
			}

		}
	}
}
