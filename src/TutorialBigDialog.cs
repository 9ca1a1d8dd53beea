/*
 * Shows a full-size tutorial step. SetupScene resets every element to hidden, applies default
 * texts and stores the tutorial number. When showing starts, DialogShowWillStart looks up that
 * step in SCTutorialManager and turns on the greeting title, mascot, OK button, header and content
 * the step asks for. SetupScene therefore has to run before the dialog is shown. Pressing OK
 * reports to the tutorial manager.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace StarChef
{
	public class TutorialBigDialog : DialogScene 
	{
		//Unity inspector variables go here
		//------------------------------------------
		public GameObject mBg;
		
		public Text mTitleText;
		public Text mHeaderText;
		public Text mDescriptionText;
		public Text mOkButtonText;
		
		public Button mOkButton;
		public Image mMascotImage;
		
		//Private members
		private uint mTutorialNumber;
		//------------------------------------------


		private void Start()
		{
			//Setup button events here
			mOkButton.onClick.AddListener(HandleTouchEndEvent);
		}
		
		void OnEnable()
		{
		}
		
		/// <summary>
		/// Hides every element and restores default texts. Tapping outside does not close this
		/// dialog, and map rendering keeps running while it is shown.
		/// </summary>
		public void InitializeBigTutorialDialog()
		{
			//Extend to do an initial/preamble setup
			mTutorialNumber = 0;

			CanCloseDialogForOutsideTap = false;
			PauseRenderMapOnDialogDisplay = false;

			mTitleText.gameObject.SetActive(false);
			mHeaderText.gameObject.SetActive(false);
			mDescriptionText.gameObject.SetActive(false);
			mOkButtonText.gameObject.SetActive(false);
			
			mMascotImage.gameObject.SetActive(false);
			
			mOkButton.gameObject.SetActive(false);
			mOkButton.interactable = true;
			
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mOkButtonText, "tut_big_ok");
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mHeaderText, "tut_big_header");
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mDescriptionText, "tut_big_content");
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mTitleText, "tut_big_greet_hdr");
		}

		public void SetupScene(uint inTutorialNum) //Overload as needed
		{
			InitializeBigTutorialDialog();
			// Assigned after initialization because InitializeBigTutorialDialog resets the number
			// to 0.
			mTutorialNumber = inTutorialNum;
		}
		public override void DialogShowWillStart(System.Object inObject) // Dialog showing on screen delegated method
		{
			base.DialogShowWillStart(inObject);
			// Content is built as the show begins, so the tutorial number set by SetupScene is the
			// one used.
			ShowBigTutorialDialogFor(mTutorialNumber);
		}
		
		public override void DialogShowComplete(System.Object inObject) // Dialog overriden method
		{
			base.DialogShowComplete(inObject);
		}
		
		public void ShowBigTutorialDialogFor(uint inTutorialNum)
		{
			SCTutorialStep lTutorial = SCTutorialManager.Instance().GetDetailsOfTutorial(inTutorialNum);
			
			if(mBackBGGO != null)
			{
				// The black backdrop follows the step's mBlackBackground flag.
				if(lTutorial.mBlackBackground)
				{
					mBackBGGO.SetActive(true);
				}
				else
				{
					mBackBGGO.SetActive(false);
				}
			}

			bool lShowGreetings = true;
			string lGreetingText = string.Empty;
			
			// Greeting ids 1, 3 and 4 share the WELCOME key. Any id outside 1 to 6 hides the
			// title.
			switch(lTutorial.mGreetingImageID)
			{
			case 1:
				lGreetingText = "WELCOME";
				break;
			case 2:
				lGreetingText = "AWESOME_BLOSSOM";
				break;
			case 3:
				lGreetingText = "WELCOME";
				break;
			case 4:
				lGreetingText = "WELCOME";
				break;
			case 5:
				lGreetingText = "GREETINGS_CHEF";
				break;
			case 6:
				lGreetingText = "ENT_CATERER";
				break;
			default:
				lShowGreetings = false;
				break;
			}
			
			mTitleText.gameObject.SetActive(lShowGreetings);
			mTitleText.text = CLocalizationManager.Instance().GetLocalizedStringForKey(lGreetingText);

			bool lShowMascot = true;
			string lMascotImagePath = string.Empty;

			// Only mascot ids 1, 2 and 5 have an image; every other id hides the mascot.
			switch(lTutorial.mMascotImageID)
			{
			case 1:
				lMascotImagePath = "assets/images/ui_graphics/tutorials/welcome_chef.png";
				break;
			case 2:
				lMascotImagePath = "assets/images/ui_graphics/tutorials/gardener.png";
				break;
			case 5:
				lMascotImagePath = "assets/images/ui_graphics/tutorials/f_kathy.png";
				break;
			default:
				lShowMascot = false;
				break;
			}
			
			mMascotImage.gameObject.SetActive(lShowMascot);
			
			if(lShowMascot)
			{
				// The path is recorded on the object before the image is filled from it.
				mMascotImage.gameObject.SetLocalizedImagePath(lMascotImagePath);
				UIUtilities.FillImage(mMascotImage, lMascotImagePath, null, "gen_texture/", true);
			}
			
			// set up buttons
			
			mOkButton.gameObject.SetActive(lTutorial.mShowOkButton);
			mOkButtonText.gameObject.SetActive(lTutorial.mShowOkButton);


			// The header is hidden when the step has no heading key. Content, below, is shown only
			// when its key is non-empty; otherwise it keeps the hidden state set during
			// initialization.
			if(lTutorial.mHeadingTextID.Length > 0)
			{
				mHeaderText.text = CLocalizationManager.Instance().GetLocalizedStringForKey(lTutorial.mHeadingTextID);
				mHeaderText.gameObject.SetActive(true);
			}
			else
			{
				mHeaderText.gameObject.SetActive(false);
			}

			if(lTutorial.mContentTextID.Length > 0)
			{
				mDescriptionText.text = CLocalizationManager.Instance().GetLocalizedStringForKey(lTutorial.mContentTextID);
				mDescriptionText.gameObject.SetActive(true);
			}
		}
		
		public void HandleTouchEndEvent()
		{
			// The tutorial manager decides what follows the OK press.
			SCTutorialManager.Instance().OkButtonPressed();
		}
	}
}
