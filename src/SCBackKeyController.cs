/*
 * Handles the back key each frame: it closes the topmost dialog, otherwise a visible order view,
 * otherwise it asks whether to quit. One controller is created lazily by SharedInstance under the
 * interface utility parent. An exit prompt appears only when no alert is already pending in
 * SCUtilities.mAlertInfo.
 */
using System;
using UnityEngine;
using StarChef;

public class SCBackKeyController : MonoBehaviour 
{
	/// <summary>
	/// Cached instance; SharedInstance builds the object only while this is null, so later calls
	/// return the same component.
	/// </summary>
	private static SCBackKeyController s_globalRef = null;
	
	public static SCBackKeyController SharedInstance()
	{
		if(s_globalRef == null)
		{
			GameObject interfaceUtility = InterfaceUtility.GetInterfaceUtilityParent();
			
			GameObject SCBackKeyControllerObject = new GameObject("SCBackKeyController");
			SCBackKeyControllerObject.transform.parent = interfaceUtility.transform;
			
			s_globalRef = SCBackKeyControllerObject.AddComponent<SCBackKeyController>();
		}
		return s_globalRef;
	}
	
	void Update() 
    {		
		// Unity reports the Android back button as Escape, and the A key triggers the same
		// handling. GetKeyDown fires once per press.
		if( (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.A)) )
		{
			if(SCDialogManager.mDialogList.Count > 0)
			{
				// The last entry in mDialogList is treated as the topmost dialog. Tutorial and
				// gift dialogs are recognised by text in ToString, and they stay open along with
				// any dialog whose CanCloseDialog is false; the back key then offers to exit
				// instead.
				DialogScene dgScene = (DialogScene)SCDialogManager.mDialogList[SCDialogManager.mDialogList.Count - 1];
			    if(dgScene != null && !dgScene.ToString().Contains("Tutorial") && !dgScene.ToString().Contains("SCAndroidGiftDialog") && dgScene.CanCloseDialog())
				{
			    	dgScene.CloseTheDialog();
				}
			    else
				{
			        // A pending alert blocks a second exit prompt, so repeated presses do not
			        // stack dialogs.
			        if(SCUtilities.mAlertInfo.Count == 0)
					{
					    string titleExit = CLocalizationManager.Instance().GetLocalizedStringForKey("EXIT_GAME", "Confirm Exit");
					    string msgExit = CLocalizationManager.Instance().GetLocalizedStringForKey("EXIT_GAME_DESCRIPTION" , "Do you want to quit the game?");
					
					    string OK = CLocalizationManager.Instance().GetLocalizedStringForKey("OK" , "Ok" );
					    string CANCEL = CLocalizationManager.Instance().GetLocalizedStringForKey("CANCEL" , "Cancel" );
					
					    SCUtilities.ShowAlertDialogForStringOKCancel(titleExit, msgExit, (int)eDialogID.eDialogID_ExitGame, OK, CANCEL);
					}
				}
			}
			else
			{
				// The order view is looked up only when the user interface scene exists. A visible
				// order view is closed instead of prompting to exit.
				SCUserInterfaceScene userInterfaceScene = SCUserInterfaceManager.Instance().GetUserInterfaceScene();
				OrderViewScene orderViewScene = null;
                if(userInterfaceScene != null)
                {
                    orderViewScene = SceneHandler.Instance().GetDialogScene<OrderViewScene>((int)eDialogID.eDialogID_OrderView);
                }
                else
                {
                    orderViewScene = null;
                }
				
				if(orderViewScene != null && StarChef.GameObject_Ext.IsVisible(orderViewScene.gameObject))
				{
					orderViewScene.CloseOrderView();
				}
			    else
				{
			        if(SCUtilities.mAlertInfo.Count == 0)
					{
					    string titleExit = CLocalizationManager.Instance().GetLocalizedStringForKey("EXIT_GAME", "Confirm Exit");
					    string msgExit = CLocalizationManager.Instance().GetLocalizedStringForKey("EXIT_GAME_DESCRIPTION" , "Do you want to quit the game?");
					
					    string OK = CLocalizationManager.Instance().GetLocalizedStringForKey("OK" , "Ok" );
					    string CANCEL = CLocalizationManager.Instance().GetLocalizedStringForKey("CANCEL" , "Cancel" );
					
					    SCUtilities.ShowAlertDialogForStringOKCancel(titleExit, msgExit, (int)eDialogID.eDialogID_ExitGame, OK, CANCEL);
					}
				}
			}
		}
	}
}
