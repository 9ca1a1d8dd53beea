/*
 * Shows a small callout tutorial step in two stages. SetupScene stores the step number, makes the
 * dialog non-modal, hides all content and starts an intro animation. When that animation ends,
 * TutorialAnimationEnd reveals the background, tooltip, mascot, done button and description for
 * the step. Awake hides the black backdrop, and OnEnable stops outside taps from closing the
 * dialog. Pressing the done button reports to the tutorial manager.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Neuron;

namespace StarChef
{	
	public class TutorialCalloutDialog : DialogScene 
	{
		//Unity inspector variables go here
		//------------------------------------------
		public GameObject mSceneObject;
		public Image mBg;
		public Text mDesc;
		public Image mMascotImage;
		public Button mDoneButton;
		public GameObject mTutDialogAnim;

		public GameObject mToolTip;

		//Private members
		private uint mTutorialNumber;
		//------------------------------------------

		private void Start()
		{
			//Setup button events here
			mDoneButton.onClick.AddListener(HandleTouchEndEvent);
		}

		#region DialogScene protocol
		public override void Awake() //Overridden from Dialog
		{
			// The backdrop starts hidden and the number starts at 0 before any SetupScene call.
			base.Awake();
			
			if(mBackBGGO != null)
			{
				mBackBGGO.SetActive(false);
			}

			mTutorialNumber = 0;
		}

		public void SetTutorialNumber(uint inTutorialNumber) //Overload as needed
		{
			mTutorialNumber = inTutorialNumber;
		}
		#endregion
		
		void OnEnable()
		{
			CanCloseDialogForOutsideTap = false;
			PauseRenderMapOnDialogDisplay = false;
		}
		// Setup the UI Scene
		public void SetupScene(uint inTutorialNum) //Overload as needed
		{
			SetTutorialNumber(inTutorialNum);
			// Non-modal, so the callout does not block the screen beneath it.
			SetModal(false);
			InitializeCalloutTutorialDialog();
		}

		public void InitializeCalloutTutorialDialog()
		{
			SCTutorialStep lTutorial = SCTutorialManager.Instance().GetDetailsOfTutorial(mTutorialNumber);
			// Everything starts hidden; UpdateUI turns the parts back on once the intro animation
			// ends.
			mBg.gameObject.SetActive(false);
			mDesc.gameObject.SetActive(false);
			mMascotImage.gameObject.SetActive(false);
			mDoneButton.gameObject.SetActive(false);
			mTutDialogAnim.SetActive(false);
			mToolTip.SetActive(false);

			if(mBackBGGO != null)
			{
				if(lTutorial.mBlackBackground)
				{
					mBackBGGO.SetActive(true);
				}
				else
				{
					mBackBGGO.SetActive(false);
				}
			}
			
			mDoneButton.gameObject.SetActive(false);
			mDoneButton.interactable = true;
			
			// Default description text, replaced in UpdateUI when the step has a content key.
			SCTextConfigManager.Instance().ApplyTextToTextComponent(mDesc, "tut_sml_bottom_content");

			SCUserInterfaceScene lUI = SCUserInterfaceManager.Instance().GetUserInterfaceScene();

			mTutDialogAnim.SetActive(true);
			// TutorialAnimationEnd is the completion callback that reveals the step's content.
			AnimationElement lAn = AnimationManager.Instance().LoadAnimationForElement(mTutDialogAnim, "ui/tutorial_dialog2_anim", string.Empty, "assets/images/ui_graphics/common", false, 1, TutorialAnimationEnd);

			bool lShowMascot = true;
			string lMascotImagePath = string.Empty;
			
			switch(lTutorial.mMascotImageID)
			{
			case 1:
				lMascotImagePath = "assets/images/ui_graphics/tutorials/f_chef.png";
					break;
			case 2:
				lMascotImagePath = "assets/images/ui_graphics/tutorials/m_gardener.png";
					break;
			case 3:
				lMascotImagePath = "assets/images/ui_graphics/tutorials/m_salesman.png";
					break;
			case 4:
				lMascotImagePath = "assets/images/ui_graphics/tutorials/m_neighbour.png";
					break;

			default:
				lShowMascot = false;
					break;
			}

			// On devices that match neither check, 30 is added to the scene object's current local
			// x.
			if(SCUtilities.IsDeviceIPhone4() == false &&  SCUtilities.IsDeviceIPad() == false)
			{
				Vector3 lPosition = mSceneObject.transform.localPosition;
				lPosition.x += 30;
				mSceneObject.transform.localPosition = lPosition;
			}

			// The image is loaded only for the four known mascot ids; UpdateUI decides whether it
			// is shown.
			if(lShowMascot)
			{
				UIUtilities.FillImage(mMascotImage, lMascotImagePath, null, "gen_texture/", true);
			}
		}

		public void UpdateUI()
		{
			SCTutorialStep lTutorial = SCTutorialManager.Instance().GetDetailsOfTutorial(mTutorialNumber);
			
			mBg.gameObject.SetActive(true);
			mToolTip.SetActive(true);
			// Turned on only for the mascot ids that have a picture.
			mMascotImage.gameObject.SetActive(lTutorial.mMascotImageID >= 1 && lTutorial.mMascotImageID <= 4);
			mDoneButton.gameObject.SetActive(lTutorial.mShowOkButton);
			
			// Without a content key, the description keeps the default text from initialization.
			if(lTutorial.mContentTextID.Length > 0)
			{
				mDesc.text = CLocalizationManager.Instance().GetLocalizedStringForKey(lTutorial.mContentTextID);
				mDesc.gameObject.SetActive(true);
			}
		}

		public void UpdateUIAfterAnimation(System.Object inObject)
		{
			UpdateUI();

			// The bounce plays only when this step shows the done button.
			if(mDoneButton.gameObject.activeSelf)
			{
				SCAnimationManager.Instance.LoadDoneBounceAnimation(mDoneButton.gameObject);		
			}

			mDesc.gameObject.SetActive(true);
			// The description is always shown here and fades to full alpha over one second.
			LeanTween.alpha(mDesc.gameObject, 1f, 1f).setOnComplete(() => {});

			// The animation element is hidden once the real content is visible.
			mTutDialogAnim.SetActive(false);
		}

		public void TutorialAnimationEnd(System.Object inObject)
		{
			UpdateUIAfterAnimation(null); // this method just takes care of the stuff after animation / true animations are handled in caller method

		}
		
		public void HandleTouchEndEvent()
		{
			// The tutorial manager decides what happens after the done press.
			SCTutorialManager.Instance().OkButtonPressed();
		}
	}
}
