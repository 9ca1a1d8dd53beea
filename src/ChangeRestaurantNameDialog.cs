using UnityEngine;
using UnityEngine.UI;
using Neuron;
using P31.Localization;


namespace StarChef
{
/// <summary>
/// Rename dialog: the on-screen keyboard edits the name, typed text is filtered as it changes, and
/// the name is capped when the keyboard reports done.
/// </summary>
public class ChangeRestaurantNameDialog : DialogScene
{
		/// <summary>
		/// Cap of 20. It counts text elements when the keyboard is done and UTF-16 chars everywhere
		/// else.
		/// </summary>
		private	const	uint					kMaxLenghtForName = 20;
		
		public ChangeRestaurantNameDialogTags 	m_ChangeName;
		private	TouchScreenKeyboard				mKeyboard;
		private	string							mRestaurantName;
		private	Vector3							mDialogHolderInitPos;
		private	Button							mOkButton;
		private	string							mPrevInput;
		/// <summary>
		/// Any char listed here is removed from the typed text. Matching is per char, so a char
		/// listed twice has no extra effect.
		/// </summary>
		private	string							mSpecialChars = "!@#$%^&*()+-_=[]{};:,.<>/?|~`\"\\\"";
		

		//  Initialize the data for dialog.
		private	void Initialize()
		{
			this.CanCloseDialogForOutsideTap = true;
			// The start position is captured once so every shift and the return tween measure from
			// the same point.
			mDialogHolderInitPos = m_ChangeName.m_DialogHolderGO.transform.localPosition;
			m_ChangeName.m_InputTextBtn.onClick.RemoveAllListeners();
			m_ChangeName.m_InputTextBtn.onClick.AddListener(()=>{OnInputTextTapped();});
			mOkButton = m_ChangeName.m_OkBtn.GetComponent<Button>();
		}

		//  To setup the initial state for this dialog, and all the things which are
		//	required accordingly.
		public override void SetupScene()
		{
			base.SetupScene();
			Initialize();
			m_ChangeName.m_RestNameTextAlt.gameObject.SetActive(true);
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_ChangeName.m_HeaderText,"ch_name_sc_header",false,false);
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_ChangeName.m_OkText,"ch_name_sc_ok",false,false);
			SCTextConfigManager.Instance().ApplyTextToTextComponent(m_ChangeName.m_RestNameText,"ch_name_sc_name",false,false);
			m_ChangeName.m_RestNameText.SetText(SCUserDetailsManager.Instance.GetRestaurantName());
			m_ChangeName.m_RestNameText.alignment = TextAnchor.MiddleCenter;
			mRestaurantName = SCUserDetailsManager.Instance.GetRestaurantName();
			m_ChangeName.m_RestNameTextAlt.NeedsToUpdate();
			
			// On non-iPad devices, while the tutorial is active and step 1002 is not completed,
			// the close button is hidden so the dialog can only be left through OK.
			if ( ( SCUtilities.IsDeviceIPad() == false )
				&& SCTutorialManager.Instance().GetIsTutorialActive() == true
				&& SCTutorialManager.Instance().IsTutorialStepCompleted(1002) == false)
			{
				m_ChangeName.m_CloseBtn.SetActive(false);
			}

			if( m_ChangeName.m_CloseBtn != null && m_ChangeName.m_CloseBtn.GetComponent<Button> () != null )
			{
				Button closeButton = m_ChangeName.m_CloseBtn.GetComponent<Button> ();
				closeButton.onClick.RemoveAllListeners ();
				closeButton.onClick.AddListener (() => {CloseDialog();});
			}

			// OK stays hidden while the keyboard is up. It is shown by the return tween in Update
			// once the keyboard reports done.
			m_ChangeName.m_OkBtn.SetActive(false);

			if( m_ChangeName.m_OkBtn != null && m_ChangeName.m_OkBtn.GetComponent<Button> () != null )
			{
				Button okButton = m_ChangeName.m_OkBtn.GetComponent<Button> ();
				okButton.onClick.RemoveAllListeners ();
				okButton.onClick.AddListener (() => {
					SCAudioManager.SC_PLAY_SFX("tap");
					OkButtonTapped();
				});
			}
		}

		//  Event function called when dialog is being show.
		public override void DialogShowComplete(object inObject)
		{
			base.DialogShowComplete(inObject);
			EnableDoneButton(true);
			mKeyboard=TouchScreenKeyboard.Open(mRestaurantName,TouchScreenKeyboardType.Default,false,false,false,false,mRestaurantName);
			// Matching mPrevInput to the opened text means the first Update poll does not refilter
			// the unchanged name.
			mPrevInput = mRestaurantName;
			ShiftDialog();
		}

		//  To enable or disable the Done button on dialog.
		public void   EnableDoneButton(bool inState)
		{
			// Only acts on a change of state, so the button text is toggled once per transition.
			if(mOkButton.interactable != inState)
			{
				mOkButton.interactable = inState;
				if(inState)
				{
					m_ChangeName.m_OkText.SetButtonTextEnable(true);  
				}
				else
				{
					m_ChangeName.m_OkText.SetButtonTextEnable(false);
				}
			}
		}

		
		public void OnInputTextTapped()
		{
			mKeyboard=TouchScreenKeyboard.Open(mRestaurantName,TouchScreenKeyboardType.Default,false,false,false,false,mRestaurantName);
			ShiftDialog();
		}

		//  To align the dialog appropriately for different screens, while using
		//	the virtual keyboard.
		private	void ShiftDialog()
		{
			// The offset is added to the captured start, not the current position, so repeated
			// taps never stack. For example, iPad with no tutorial goes to start y + 140.
			Vector3	tDialogPosition = mDialogHolderInitPos;
			
			if(SCUtilities.IsDeviceIPad()==true)
			{
				if(SCTutorialManager.Instance().GetIsTutorialActive()==true)
				{
					tDialogPosition.y+=70f;
				}
				else
				{
					tDialogPosition.y+=140f;
				}
			}
			else
			{
				if(SCTutorialManager.Instance().GetIsTutorialActive()==true)
				{
					tDialogPosition.y+=40f;
				}
				else
				{
					tDialogPosition.y+=80f;
				}
			}
			
			// Hiding OK on completion keeps it hidden even if it was shown before the keyboard
			// reopened.
			LeanTween.moveLocalY(m_ChangeName.m_DialogHolderGO,tDialogPosition.y ,0.5f).setOnComplete(()=>{m_ChangeName.m_OkBtn.SetActive(false);});
		}

		//  Event called when Ok button is tapped on the dialog.
		//		Main function is to save user's enterted name as restaurant name
		//		for user, save user state, switch name on game screen with new
		//		updated name.
		public void OkButtonTapped()
		{
			// We want to process the tutorial event first
			// since it might have some effect on data used in the following lines of code
			if (SCTutorialManager.Instance().GetTutorialHandler().UserInterfaceSceneButtonTappedCallback(Constants.SCUserInterfaceButton.OkSetTextButton) == false)
			{
				// Only runs when the tutorial does not consume the tap. A blank or whitespace-only
				// name is not stored, but the state is still saved and the dialog still closes.
				string tName = mRestaurantName;
				if(tName.Trim().Length>0)
				{
					SCUserDetailsManager.Instance.SetRestaurantNameOfUser(tName);
				}
				SCUserStateManager.Instance.SaveUserStateForPlayer(true, true);
				// The board refresh and close run 0.1 s later.
				CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(new CSelector(RestaurentNameInBoard),this,0.1f);
				// Disabling OK stops a second tap during the 0.1 s delay.
				EnableDoneButton(false);
			}
		}

		//  Update restaurant name on the board scene.
		private void RestaurentNameInBoard()
		{
			SCGameObjectManager.Instance.ShowRestaurentNameInBoard(false);
			this.CloseDialog();
		}

		//  Unity function.
		private void Update()
		{
			if(mKeyboard!=null)
			{
				if(mKeyboard.done==true)
				{
					string	tRestaurantName = string.Empty;
					
					// Counting text elements keeps a multi-char element whole. For example, 25
					// elements become the first 20.
					System.Globalization.StringInfo	stringInfo = new System.Globalization.StringInfo();
					stringInfo.String = mKeyboard.text;
					if(stringInfo.LengthInTextElements >(int)kMaxLenghtForName)
					{
						tRestaurantName = stringInfo.SubstringByTextElements(0,(int)kMaxLenghtForName);
					}
					else
					{
						tRestaurantName = mKeyboard.text;
					}


					LeanTween.moveLocalY(m_ChangeName.m_DialogHolderGO,mDialogHolderInitPos.y ,0.5f).setOnComplete(()=>{m_ChangeName.m_OkBtn.SetActive(true);});

					mRestaurantName = tRestaurantName;
					// Twenty text elements can span more than 20 UTF-16 chars, and those are cut
					// again to 20 chars.
					if(mRestaurantName.Length >(int)kMaxLenghtForName)
					{
						mRestaurantName = mRestaurantName.Substring(0,(int)kMaxLenghtForName);
					}
					onDoneWithKeyboard(mRestaurantName);
				}
				else
				{
					// While the keyboard is open, the typed text is filtered every frame.
					ValidateAndUpdateInput();
				}
			}
		}

		//  Callback when the typing on keyboard is complete.
		//		Trims the name to the maximum length and shows it
		//		on the dialog.
		private void onDoneWithKeyboard(string resturaName)
		{
			if(resturaName.Length >(int)kMaxLenghtForName)
			{
				resturaName = resturaName.Substring(0,(int)kMaxLenghtForName);
			}
			
			m_ChangeName.m_RestNameText.SetText(resturaName);
			m_ChangeName.m_RestNameTextAlt.NeedsToUpdate();
		}

		
		private void ValidateAndUpdateInput()
		{
			if(mKeyboard!=null)
			{
				string tEnteredString = mKeyboard.text;
				// Filtering only runs when the text changed. Writing the result back and into
				// mPrevInput makes the next frame see no change.
				if(mPrevInput!= tEnteredString)
				{
					// A single space is treated as empty.
					if(tEnteredString.Length==0 || tEnteredString ==" ")
					{
						tEnteredString=string.Empty;
					}
					
					// The cut happens before filtering. For example, 22 chars with 3 specials
					// among the first 20 leave 17.
					if(tEnteredString.Length > (int)kMaxLenghtForName)
					{
						tEnteredString = tEnteredString.Substring(0,(int)kMaxLenghtForName);
					}
					
					//Check if its special character
					string tFilteredOutputString = string.Empty;
					for(int i=0;i<tEnteredString.Length;i++)
					{
						bool tAdd = true;
						for(int j=0;j<mSpecialChars.Length&&tAdd==true;j++)
						{
							if(tEnteredString[i]==mSpecialChars[j])
							{
								tAdd=false;
							}
						}
						if(tAdd)
						{
							tFilteredOutputString+= tEnteredString[i];
						}
					}
					tEnteredString = tFilteredOutputString;
					
					
					
					// OK is enabled only when at least one char survives the filter.
					if((tEnteredString.Length)>=1)
					{
						EnableDoneButton(true);
					}
					else
					{
						EnableDoneButton(false);
					}
					mKeyboard.text = tEnteredString;
					mPrevInput = tEnteredString;
				}
			}
		}

		//  Called when the value of string in input field changes.
		public void onValueChange(string inString)
		{
			if((inString.Length)>=1)
			{
				EnableDoneButton(true);
			}
			else
			{
				EnableDoneButton(false);
			}
		}

		//  Check if the character entered is a special character or not.
		private	bool IsSpecialCharacter(char inCharacter)
		{
			bool	tRetVal = false;
			string tSpecialChars = "!@#$%^&*()+-_=[]{};:,.<>/?|~`\"\\";
			if(tSpecialChars.Contains(inCharacter.ToString()))
			{
				tRetVal = true;
			}

			return tRetVal;
		}

		// Called when needed to close the keyboard on dialog.
		public void closeKeyBoard()
		{
			if(mKeyboard != null)
			{
				if(mKeyboard.active== true)
				{
					mKeyboard.active = false;
				}
			}
		}


		//  This will close the particluar dialog.
		public override void CloseDialog ()
		{
			// If the tutorial handler returns true, the dialog stays open and the tween and
			// keyboard are left untouched.
			bool retVal = SCTutorialManager.Instance().GetTutorialHandler().UserInterfaceSceneButtonTappedCallback(Constants.SCUserInterfaceButton.CancelSetTextButton);

			if (retVal == false)
			{
				// Cancelling the tweens stops a pending onComplete from toggling OK after the
				// dialog closes.
				LeanTween.cancel(m_ChangeName.m_DialogHolderGO);
			
				closeKeyBoard ();
			
				base.CloseDialog ();
			}
		}

}
}
