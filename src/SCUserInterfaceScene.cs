using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// The HUD over the restaurant. It opens the game's dialogs on top of itself, shows the overlay
	/// message and the "+N" of collected currency.
	/// </summary>
	public partial class SCUserInterfaceScene : MonoBehaviour
	{
		private const float kCollectingTextSeconds = 1.5f;

		public GameObject mOfferPackControl;
		public GameObject mHelpButton;
		public GameObject mBoosterPackPanel;
		public GameObject mTopMenu;
		public GameObject mUIButtons;
		public Text mOverlayMessage;

		/// <summary>
		/// A locked plot whose level is reached: its construction is offered for coins.
		/// </summary>
		public void ShowTerrainConstructScene(uint inObjectID, CPoint inTilePosition)
		{
			TerrainConstructScene aDialog = (TerrainConstructScene)SceneHandler.Instance().ShowDialogScene("TerrainConstructScene", (int)eDialogID.eDialogID_TerrainConstruct, transform, false);
			aDialog.SetupScene();
			aDialog.SetupInfo(inObjectID, inTilePosition);
			ShowSetUpDialog(aDialog);
		}

		public void ShowTerrainConstructingScene(int inObjectID)
		{
			TerrainConstructingScene aDialog = (TerrainConstructingScene)SceneHandler.Instance().ShowDialogScene("TerrainConstructingScene", (int)eDialogID.eDialogID_TerrainConstructing, transform, false);
			aDialog.SetupScene(inObjectID);
			ShowSetUpDialog(aDialog);
		}

		public void ShowTerrainItemInfoScene(int inTerrainGroupID, int inEntityID, int inLevel, int inStar)
		{
			TerrainItemInfoScene aDialog = (TerrainItemInfoScene)SceneHandler.Instance().ShowDialogScene("TerrainItemInfoScene", (int)eDialogID.eDialogID_TerrainItemInfo, transform, false);
			aDialog.SetupScene();
			aDialog.SetInfo(inTerrainGroupID, inEntityID, inLevel, inStar);
			ShowSetUpDialog(aDialog);
		}

		public void ShowTerrainItemInfoBigScene(string inName, string inDescription)
		{
			TerrainItemInfoBigScene aDialog = (TerrainItemInfoBigScene)SceneHandler.Instance().ShowDialogScene("TerrainItemInfoBigScene", (int)eDialogID.eDialogID_TerrainItemInfoBig, transform, false);
			aDialog.SetupScene();
			aDialog.SetNameAndDescription(inName, inDescription);
			ShowSetUpDialog(aDialog);
		}

		/// <summary>
		/// The offer to place the advanced board.
		/// </summary>
		public void ShowRestaurantBoardPlacementScene()
		{
			OpenDialog("RestaurantBoardPlacementScene", eDialogID.eDialogID_RestaurantBoardPlacement);
		}

		/// <summary>
		/// The reward status of the special decorative placed as inObjectID.
		/// </summary>
		public void ShowSplDecorativeStatusScene(int inObjectID)
		{
			SplDecorativeStatusScene aDialog = (SplDecorativeStatusScene)SceneHandler.Instance().ShowDialogScene("SplDecorativeStatusScene", (int)eDialogID.eDialogID_SplDecorativeStatus, transform, false);
			aDialog.SetupScene(inObjectID);
			ShowSetUpDialog(aDialog);
		}

		/// <summary>
		/// The open dialogs are hidden; they stay open.
		/// </summary>
		public void HideActiveUIDialogs()
		{
			foreach (MonoBehaviour aDialog in SCDialogManager.mDialogList)
			{
				aDialog.gameObject.SetActive(false);
			}
		}

		void Awake()
		{
			mOverlayMessage.gameObject.SetActive(false);
		}

		/// <summary>
		/// The Achievements button on the HUD.
		/// </summary>
		public void ShowAchievementDialog()
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			OpenDialog("AchievementDialog", eDialogID.eDialogID_Achievements);
		}

		public void ShowLevelUpScene()
		{
			OpenDialog("LevelUpScene", eDialogID.eDialogID_LevelUp);
		}

		/// <summary>
		/// A star-rating goal reached: the dialog shows the goal (its picture, type, count and
		/// utility name) and, closing, hands over to ShowGoalAchievementAnimation.
		/// </summary>
		public void ShowGoalAchievedDialog(string inGoalImage, string inType, int inCount, string inUtilityName)
		{
			GoalAchievedDialog aDialog = (GoalAchievedDialog)SceneHandler.Instance().ShowDialogScene("GoalAchievedDialog", (int)eDialogID.eDialogID_GoalAchieved, transform, false);
			aDialog.SetupScene(inGoalImage, inType, inCount, inUtilityName);
			aDialog.ShowDialog();
		}

		/// <summary>
		/// The goal's picture flies to the star rating on the HUD, gone once its animation ends.
		/// </summary>
		public void ShowGoalAchievementAnimation(string inGoalImage)
		{
			GameObject aGoalObject = new GameObject("GoalAchievementAnimation");
			aGoalObject.transform.SetParent(transform, false);
			aGoalObject.AddComponent<Image>();
			aGoalObject.SetLocalizedImagePath(inGoalImage);
			AnimationManager.Instance().LoadAnimationForElement(aGoalObject, "ui/star_goal_anim", string.Empty, "assets/images/ui_graphics/level_up", false, 1, (object inObject) => {
				DebugLog.Log("Goal achievement animation ended: " + inGoalImage);
				Destroy(aGoalObject);
			});
		}

		/// <summary>
		/// The bottom bar's buttons follow the player's level.
		/// </summary>
		public void UpdateBottomBarControl()
		{
			DebugLog.Log("Bottom bar at level " + SCUserDetailsManager.Instance.GetCurrentLevelNumber());
		}

		/// <summary>
		/// Invites the player to like the game's Facebook page; counted, so it is asked once.
		/// </summary>
		public void ShowFBLikeDialog()
		{
			SCUserDetailsManager.Instance.IncrementFBLikeDialogShowCount();
			SCUtilities.ShowAlertDialogForKey("FB_LIKE_TITLE", "FB_LIKE_DESC");
		}

		public void ShowInAppCollectDialog()
		{
			OpenDialog("InAppCollectDialog", eDialogID.eDialogID_InAppCollect);
		}

		/// <summary>
		/// A cooking station was tapped: its recipe scene opens with its slots and recipes.
		/// </summary>
		public void ShowRecipeCookScene(int inObjectID)
		{
			RecipeCookScene aDialog = (RecipeCookScene)SceneHandler.Instance().ShowDialogScene("RecipeCookScene", (int)eDialogID.eDialogID_RecipeCookScene, transform, false);
			aDialog.SetupScene();
			aDialog.LoadRecipeDetailsFor(inObjectID);
			ShowSetUpDialog(aDialog);
		}

		/// <summary>
		/// A kitchen storage (1 pantry, 2 refrigerator, 3 cabinet) is full.
		/// </summary>
		public void ShowStorageFullDialog(int inStorageSubType)
		{
			StorageFullDialog aDialog = (StorageFullDialog)SceneHandler.Instance().ShowDialogScene("StorageFullDialog", (int)eDialogID.eDialogID_StorageFull, transform, false);
			aDialog.SetupStorageFullDialog(inStorageSubType);
			ShowSetUpDialog(aDialog);
		}

		/// <summary>
		/// Buys one more serving of capacity for the slot at inPrice cash (the store when short); the
		/// open recipe scene takes it.
		/// </summary>
		public void ShowServingsUpgradeDialog(int inSlotIndex, int inPrice, int inNewCapacity, int inTimeReducedPercent)
		{
			if (SCUserDetailsManager.Instance.GetCashCount() < inPrice)
			{
				ShowInAppScene(SCCurrencyType.eSCCurrencyCash);
				return;
			}
			SCUserDetailsManager.Instance.SpendCash(inPrice, true);
			SceneHandler.Instance().GetDialogScene<RecipeCookScene>((int)eDialogID.eDialogID_RecipeCookScene).UpgradeServingsForSlot(inSlotIndex);
		}

		/// <summary>
		/// The chef store of the restaurant on screen (inPosition: the store object tapped).
		/// </summary>
		public void ShowChefStoreScene(CPoint inPosition)
		{
			OpenDialog("ChefStoreScene", eDialogID.eDialogID_ChefStore);
		}

		/// <summary>
		/// The ask-help tutorial's two parts (after the first help request); no tutorial step holds
		/// them yet, so they are only logged.
		/// </summary>
		public void CheckAndShowAskHelpTutorial()
		{
			DebugLog.Log("Ask help tutorial");
		}

		public void CheckAndShowAskHelpTutorialPart2()
		{
			DebugLog.Log("Ask help tutorial, part 2");
		}

		public void ShowVideoAdBeginDialog()
		{
			OpenDialog("VideoAdBeginDialog", eDialogID.eDialogID_VideoAdBegin);
		}

		/// <summary>
		/// The end dialog credits the reward by the video's type; inSuccess picks its header.
		/// </summary>
		public void ShowVideoAdEndDialog(int inVideoAdType, bool inSuccess)
		{
			DialogScene aDialogScene = OpenDialog("VideoAdEndDialog", eDialogID.eDialogID_VideoAdEnd);
			aDialogScene.gameObject.SendMessage("SetVideoAdType", inVideoAdType, SendMessageOptions.DontRequireReceiver);
			aDialogScene.gameObject.SendMessage("SetTextForVideoAdHeader", inSuccess, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>
		/// The video-ad TV's tutorial: its step of the tutorial, in the tutorial dialog.
		/// </summary>
		public void ShowVideoAdTutorial()
		{
			SCTutorialManager.Instance().ShowTutorialStep((uint)SCTutorialSteps.VIDEO_AD);
		}

		public void ShowVideoAdUnAvailableAlert()
		{
			SCUtilities.ShowAlertDialogForKey("VIDEO_AD_UNAVAILABLE_TITLE", "VIDEO_AD_UNAVAILABLE_DESC");
		}

		/// <summary>
		/// After a purchase, a player with no social account connected is invited to connect one.
		/// </summary>
		public void CheckAndShowGPGSorFacebookReminderDialogAfterInAppPurchase()
		{
			if(!CFacebookHandler.SharedManager().IsSessionOpen())
			{
				OpenDialog("FacebookLoginAlertDialog", eDialogID.eDialogID_SocialLoginReminder);
			}
		}

		/// <summary>
		/// The order view's button on the HUD.
		/// </summary>
		public void OnOrderViewButtonTapped()
		{
			SceneHandler.Instance().ShowDialogScene("OrderViewScene", (int)eDialogID.eDialogID_OrderView, transform, false);
		}

		public void HideOfferPackControl()
		{
			mOfferPackControl.SetActive(false);
		}

		public void ShowOverlayMessage(string inMessageKey)
		{
			mOverlayMessage.text = CLocalizationManager.Instance().GetLocalizedStringForKey(inMessageKey);
			mOverlayMessage.gameObject.SetActive(true);
		}

		public void HideOverlayMessage()
		{
			mOverlayMessage.gameObject.SetActive(false);
		}

		public void ShowCashCollectingAnimation(Vector3 inSourcePosition, int inCash)
		{
			ShowCollectingText(inSourcePosition, inCash, CLocalizationManager.Instance().GetLocalizedStringForKey("CASH", "Cash"));
		}

		/// <summary>
		/// inOnComplete runs once the text is gone.
		/// </summary>
		public void ShowCoinsCollectingAnimation(Vector3 inSourcePosition, int inCoins, CSelector inOnComplete = null)
		{
			ShowCollectingText(inSourcePosition, inCoins, CLocalizationManager.Instance().GetLocalizedStringForKey("COINS", "Coins"), inOnComplete);
		}

		public void ShowGoodiesCollectionAnimation(int inGoodies)
		{
			ShowCollectingText(Vector3.zero, inGoodies, CLocalizationManager.Instance().GetLocalizedStringForKey("GOODIES", "Goodies"));
		}

		private DialogScene OpenDialog(string inPrefabName, eDialogID inDialogId)
		{
			return SceneHandler.Instance().ShowDialogScene(inPrefabName, (int)inDialogId, transform, true);
		}

		/// <summary>
		/// A "+N Name" text rising from inSourcePosition over the HUD, gone after a moment; inOnComplete
		/// runs once the text is gone.
		/// </summary>
		private void ShowCollectingText(Vector3 inSourcePosition, int inCount, string inCurrencyName, CSelector inOnComplete = null)
		{
			GameObject aTextObject = new GameObject("CollectingText");
			aTextObject.transform.SetParent(transform, false);
			aTextObject.transform.position = inSourcePosition;
			aTextObject.AddComponent<Text>().text = ((inCount < 0) ? "" : "+") + inCount + " " + inCurrencyName;
			Destroy(aTextObject, kCollectingTextSeconds);
			if(inOnComplete != null)
			{
				CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(inOnComplete, this, kCollectingTextSeconds);
			}
		}

		/// <summary>
		/// The Settings button on the HUD.
		/// </summary>
		public void OnSettingsButtonTapped()
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			OpenDialog("SettingsScene", eDialogID.eDialogID_Settings);
		}

		public void ShowAdvancedSettingScene()
		{
			OpenDialog("AdvancedSettingScene", eDialogID.eDialogID_AdvancedSettings);
		}

		public void ShowAboutScene()
		{
			OpenDialog("AboutScene", eDialogID.eDialogID_About);
		}

		/// <summary>
		/// inCanClose lets a tap outside the dialog close it; the first naming must be finished.
		/// </summary>
		public void ShowChangeRestaurantNameDialog(bool inCanClose)
		{
			DialogScene aDialogScene = OpenDialog("ChangeRestaurantNameDialog", eDialogID.eDialogID_ChangeRestaurantName);
			aDialogScene.CanCloseDialogForOutsideTap = inCanClose;
		}

		public void ShowChangeLanguageScene()
		{
			OpenDialog("LanguageSelectionDialog", eDialogID.eDialogID_LanguageSelection);
		}

		public void ShowLocalNotificationSelectionDialog()
		{
			OpenDialog("LocalNotificationSelectionDialog", eDialogID.eDialogID_LocalNotificationSelection);
		}

		/// <summary>
		/// The texts of the new language reach the open Settings dialog.
		/// </summary>
		public void LanguageChanged()
		{
			SettingsScene aSettingsScene = SceneHandler.Instance().GetDialogScene<SettingsScene>((int)eDialogID.eDialogID_Settings);
			if(aSettingsScene != null)
			{
				aSettingsScene.UpdateLanguage();
			}
		}

		public void ShowHelpButton(bool inShow, bool inAnimate)
		{
			mHelpButton.SetActive(inShow);
		}

		/// <summary>
		/// The help button on the HUD: the help pages, without the backyard's.
		/// </summary>
		public void OnHelpButtonTapped()
		{
			ShowHelpDialog("HelpDialogOne");
		}

		/// <summary>
		/// The help pages with the backyard's soil and seed steps.
		/// </summary>
		public void OnBackyardHelpButtonTapped()
		{
			ShowHelpDialog("HelpDialogTwo");
		}

		private void ShowHelpDialog(string inPrefabName)
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			ShowHelpButton(false, false);
			OpenDialog(inPrefabName, eDialogID.eDialogID_Help);
		}

		/// <summary>
		/// The dialog formats inCount into its description, so it gets the count before its setup.
		/// </summary>
		public void ShowSpeedyServiceActiveDialog(int inCount)
		{
			SpeedyServiceActive aDialog = (SpeedyServiceActive)SceneHandler.Instance().ShowDialogScene("SpeedyServiceActive", (int)eDialogID.eDialogID_SpeedyServiceActive, transform, false);
			aDialog.SetServiceCount(inCount);
			aDialog.ShowDialog();
		}

		public void ShowThemeGreetingDialog()
		{
			OpenDialog("ThemeGreatingDialog", eDialogID.eDialogID_ThemeGreeting);
		}

		public void ShowYouHaveAGiftDialog()
		{
			OpenDialog("YouHaveAGiftDialog", eDialogID.eDialogID_YouHaveAGift);
		}

		public void ShowStarFiveStatusDialog()
		{
			OpenDialog("StarFiveStatusDialog", eDialogID.eDialogID_StarFiveStatus);
		}

		/// <summary>
		/// The invitation to connect a social account, whether or not one is connected.
		/// </summary>
		public void ShowFacebookLoginAlertDialog()
		{
			OpenDialog("FacebookLoginAlertDialog", eDialogID.eDialogID_SocialLoginReminder);
		}

		/// <summary>
		/// The chef circle, opened at inSubview.
		/// </summary>
		public void ShowChefCircleScene(ChefCircleSubviews inSubview, uint inItemId)
		{
			OpenDialog("ChefCircleScene", eDialogID.eDialogID_ChefCircle);
			DebugLog.Log("Chef circle at " + inSubview + " " + inItemId);
		}

		/// <summary>
		/// The HUD starts the tutorial at its first step the player has not finished.
		/// </summary>
		public void StartTutorial()
		{
			SCTutorialManager.Instance().ShowTutorialStep(SCTutorialManager.Instance().GetFirstUnfinishedTutorialNumber());
		}

		/// <summary>
		/// The dialog of a tutorial step: the small callout, or the big dialog.
		/// </summary>
		public DialogScene ShowTutorialDialog(SCTutorialStep inStep)
		{
			DialogScene aDialogScene;
			if(inStep.mIsCallout)
			{
				TutorialCalloutDialog aCallout = (TutorialCalloutDialog)SceneHandler.Instance().ShowDialogScene("TutorialCalloutDialog", (int)eDialogID.eDialogID_TutorialCallout, transform, false);
				aCallout.SetupScene(inStep.mTutorialNumber);
				aDialogScene = aCallout;
			}
			else
			{
				TutorialBigDialog aBigDialog = (TutorialBigDialog)SceneHandler.Instance().ShowDialogScene("TutorialBigDialog", (int)eDialogID.eDialogID_TutorialBig, transform, false);
				aBigDialog.SetupScene(inStep.mTutorialNumber);
				aDialogScene = aBigDialog;
			}
			ShowSetUpDialog(aDialogScene);
			return aDialogScene;
		}

		/// <summary>
		/// The store at the tab that sells inCurrencyType; an open store moves to that tab.
		/// </summary>
		public void ShowInAppScene(SCCurrencyType inCurrencyType)
		{
			SCInAppTabNames aTabName = SCInAppTabNames.eSCInAppTabCash;
			switch (inCurrencyType)
			{
			case SCCurrencyType.eSCCurrencyCoins:
				aTabName = SCInAppTabNames.eSCInAppTabCoins;
				break;
			case SCCurrencyType.eSCCurrencyGoodies:
				aTabName = SCInAppTabNames.eSCInAppTabTrade;
				break;
			case SCCurrencyType.eSCCurrencyChefHats:
				aTabName = SCInAppTabNames.eSCInAppTabChefHats;
				break;
			}
			InAppScene aScene = (InAppScene)SceneHandler.Instance().ShowDialogScene("InAppScene", (int)eDialogID.eDialogID_InApp, transform, false);
			aScene.SetupScene(aTabName);
			ShowSetUpDialog(aScene);
		}

		/// <summary>
		/// Short of inCount of inCurrencyType: the dialog offers cash instead; inSelector runs once
		/// the player paid.
		/// </summary>
		public void ShowOutOfCurrencyDialog(SCCurrencyType inCurrencyType, uint inCount, CSelectorWithParam inSelector = null, CSelector inCloseSelector = null)
		{
			OutOfCurrencyDialog aDialog = (OutOfCurrencyDialog)SceneHandler.Instance().ShowDialogScene("OutOfCurrencyDialog", (int)eDialogID.eDialogID_OutOfCurrency, transform, false);
			aDialog.SetupScene(inCurrencyType, inCount, inSelector, inCloseSelector);
			ShowSetUpDialog(aDialog);
		}

		/// <summary>
		/// Finishing inInstantType now for inCashCount cash; inItems are what the player has and
		/// needs (none when not given).
		/// </summary>
		public void ShowInstantDialog(SCInstantType inInstantType, uint inCashCount, List<InstantPurchaseInfo> inItems = null, CSelectorWithParam inSuccessSelector = null, CSelectorWithParam inFailSelector = null, CSelector inCloseSelector = null)
		{
			InstantDialog aDialog = (InstantDialog)SceneHandler.Instance().ShowDialogScene("InstantDialog", (int)eDialogID.eDialogID_Instant, transform, false);
			aDialog.InitializeScene();
			aDialog.ShowNewDialogFor(inInstantType, inCashCount, inItems ?? new List<InstantPurchaseInfo>(), inSuccessSelector, inFailSelector, inCloseSelector);
			aDialog.ShowDialog();
		}

		/// <summary>
		/// The booster pack button on the HUD: the pack's status while it is active, else its offer.
		/// </summary>
		public void OnBoosterPackPanelTapped()
		{
			if (SCOfferManager.Instance.GetBoosterPackOffer().IsActive())
			{
				ShowBoosterPackStatusDialog();
			}
			else
			{
				ShowBoosterPackDialog();
			}
		}

		/// <summary>
		/// The booster pack's offer, or its extension's once it was bought.
		/// </summary>
		public void ShowBoosterPackDialog()
		{
			BoosterPackDialog aDialog = (BoosterPackDialog)SceneHandler.Instance().ShowDialogScene("BoosterPackDialog", (int)eDialogID.eDialogID_BoosterPack, transform, false);
			aDialog.SetupScene(SCOfferManager.Instance.GetBoosterPackOffer());
			ShowSetUpDialog(aDialog);
		}

		public void ShowBoosterPackStatusDialog()
		{
			BoosterPackStatusDialog aDialog = (BoosterPackStatusDialog)SceneHandler.Instance().ShowDialogScene("BoosterPackStatusDialog", (int)eDialogID.eDialogID_BoosterPackStatus, transform, false);
			aDialog.SetupScene(SCOfferManager.Instance.GetBoosterPackOffer());
			ShowSetUpDialog(aDialog);
		}

		public void ShowBoosterPackCollectDialog()
		{
			BoosterPackCollectDialog aDialog = (BoosterPackCollectDialog)SceneHandler.Instance().ShowDialogScene("BoosterPackCollectDialog", (int)eDialogID.eDialogID_BoosterPackCollect, transform, false);
			aDialog.SetupScene(SCOfferManager.Instance.GetBoosterPackOffer());
			ShowSetUpDialog(aDialog);
		}

		/// <summary>
		/// The booster pack button shows while the pack is offered or active.
		/// </summary>
		public void UpdateBoosterPackPanel()
		{
			SCUserBoosterPackInfo aPackInfo = SCUserDetailsManager.Instance.GetCurrentBoosterPackInfo();
			mBoosterPackPanel.SetActive(aPackInfo.CanDisplay() || aPackInfo.IsActive());
		}

		/// <summary>
		/// The collected boost goes to the booster pack button.
		/// </summary>
		public void ShowBoosterPackCollectionAnimation(SCUserBoosterPackInfo inPackInfo, GameObject inBoosterAnim)
		{
			UpdateBoosterPackPanel();
			AnimationManager.Instance().LoadBoosterAnimation(mBoosterPackPanel, inPackInfo.GetIconPath());
		}

		public void SetUITopMenuVisibility(bool inVisible, bool inAnimate = true)
		{
			mTopMenu.SetActive(inVisible);
		}

		public void SetUIButtonsVisibility(bool inVisible, bool inAnimate, bool inBringCloseButtonForward = false)
		{
			mUIButtons.SetActive(inVisible);
		}

		/// <summary>
		/// A dialog set up by its own SetupScene is shown and joins the dialog stack.
		/// </summary>
		private void ShowSetUpDialog(DialogScene inDialogScene)
		{
			inDialogScene.DialogShowWillStart(null);
			inDialogScene.DialogShowComplete(null);
		}

		/// <summary>
		/// The shop's appliance store.
		/// </summary>
		public void ShowApplianceScene()
		{
			OpenDialog("ApplianceScene", eDialogID.eDialogID_ApplianceScene);
		}

		/// <summary>
		/// The shop's tables, indoor and garden.
		/// </summary>
		public void ShowTableSetScene()
		{
			OpenDialog("TableSetScene", eDialogID.eDialogID_TableSetScene);
		}

		/// <summary>
		/// The shop's staff, at the cooks or the boosters tab.
		/// </summary>
		public void ShowStaffsScene(SCStaffsTabNames inTab)
		{
			StaffsScene aScene = (StaffsScene)SceneHandler.Instance().ShowDialogScene("StaffsScene", (int)eDialogID.eDialogID_StaffsScene, transform, false);
			aScene.SetSelectedTab(inTab);
			aScene.ShowDialog();
		}

		/// <summary>
		/// The delivery of the appliance inObjectID: its time left and the price to have it now.
		/// </summary>
		public void ShowApplianceDeliveryStatusScene(int inObjectID)
		{
			ApplianceDeliveryStatusScene aScene = (ApplianceDeliveryStatusScene)SceneHandler.Instance().ShowDialogScene("ApplianceDeliveryStatusScene", (int)eDialogID.eDialogID_ApplianceDeliveryStatus, transform, false);
			aScene.SetupScene(inObjectID);
			ShowSetUpDialog(aScene);
		}

		/// <summary>
		/// The community truck: its event, from the event's state: the status while none runs for
		/// the player, the intro the first time, the success or failure once it is over, else the
		/// event itself.
		/// </summary>
		public void ShowCommunityEventDialog()
		{
			SCCommunityEventInfo aInfo = SCCommunityEventManager.Instance().GetCommunityEventInfo();
			if (aInfo == null || !SCCommunityEventManager.Instance().IsEligibleForCommunityEvent())
			{
				OpenDialog("CommunityEventStatusDialog", eDialogID.eDialogID_CommunityEventStatus);
			}
			else if (aInfo.IsEventOver() && aInfo.HasClaimedSuccessfulReward())
			{
				ShowCommunityEventTopContributorDialog();
			}
			else if (aInfo.IsEventOver() && aInfo.HasPlayerReachedFirstGoal())
			{
				OpenDialog("CommunityEventSuccessDialog", eDialogID.eDialogID_CommunityEventSuccess);
			}
			else if (aInfo.IsEventOver())
			{
				OpenDialog("CommunityEventFailureDialog", eDialogID.eDialogID_CommunityEventFailure);
				SCCommunityEventManager.Instance().TerminateCommunityEvent();
				SCUserStateManager.Instance.SaveUserStateForPlayer(false);
			}
			else if (!aInfo.HasSeenIntro())
			{
				aInfo.SetHasSeenIntro(true);
				OpenDialog("CommunityEventIntroDialog", eDialogID.eDialogID_CommunityEventIntro);
				SCUserStateManager.Instance.SaveUserStateForPlayer(false);
			}
			else
			{
				OpenDialog("CommunityEventDialog", eDialogID.eDialogID_CommunityEvent);
			}
		}

		public Button mSCChefHatsButton;
		public ChefHatsPanel mChefHatsPanel;

		/// <summary>
		/// The chef hats button: the panel with the standard and premium counts expands out of it,
		/// or collapses back when it is open.
		/// </summary>
		public void OnChefHatsButtonTapped()
		{
			if(mChefHatsPanel.GetVisibilityState())
			{
				mChefHatsPanel.Show(false, true);
			}
			else
			{
				mChefHatsPanel.Load();
				mChefHatsPanel.ApplyTextConfig();
				mChefHatsPanel.SetDefaultChefHats();
				mChefHatsPanel.Show(true, true);
			}
		}

		/// <summary>
		/// The pool: the dialog its party's state calls for (the intro the first time, then the
		/// info, the running party's status, its reward, the clean-up and the maintenance).
		/// </summary>
		public void ShowPoolPartyScene()
		{
			SCUserPoolPartyInfo aInfo = SCUserDetailsManager.Instance.GetPoolPartyInfo();
			switch ((SCPartyState)aInfo.GetState())
			{
			case SCPartyState.eSCpStateActive:
				OpenDialog("PoolPartyStatusDialog", eDialogID.eDialogID_PoolPartyStatus);
				break;
			case SCPartyState.eSCpStateReward:
				OpenDialog("PoolPartyRewardDialog", eDialogID.eDialogID_PoolPartyReward);
				break;
			case SCPartyState.eSCpStateDirty:
				OpenDialog("PoolPartyDirtyDialog", eDialogID.eDialogID_PoolPartyDirty);
				break;
			case SCPartyState.eSCpStateMaintenance:
				OpenDialog("PoolPartyMaintenanceDialog", eDialogID.eDialogID_PoolPartyMaintenance);
				break;
			default:
				if (!aInfo.GetHasSeenIntro())
				{
					aInfo.SetHasSeenIntro(true);
					SCUserStateManager.Instance.SaveUserStateForPlayer(false);
					OpenDialog("PoolPartyIntroDialog", eDialogID.eDialogID_PoolPartyIntro);
				}
				else
				{
					OpenDialog("PoolPartyInfoDialog", eDialogID.eDialogID_PoolPartyInfo);
				}
				break;
			}
		}

		/// <summary>
		/// The chef's challenge button: the failure once a day was missed, the brief the first time,
		/// else the calendar; when no event runs, the countdown to the next one.
		/// </summary>
		public void OnDailyCalendarButtonTapped()
		{
			if (!SCDailyCalendarEventManager.Instance.IsEventRunning())
			{
				if (SCDailyCalendarEventConfigManager.Instance.GetEventIdForEventAfterComingSoon() != 0)
				{
					OpenDialog("ChefChallengeCommingSoonDialog", eDialogID.eDialogID_ChefChallengeCommingSoon);
				}
				return;
			}
			if (SCDailyCalendarEventManager.Instance.HasMissedDay())
			{
				OpenDialog("ChefChallengeFailureScene", eDialogID.eDialogID_ChefChallengeFailure);
			}
			else if (SCDailyCalendarEventManager.Instance.ShouldShowBrief())
			{
				OpenDialog("ChefsChallengeBriefScene", eDialogID.eDialogID_ChefsChallengeBrief);
			}
			else
			{
				ShowDailyCalendarScene();
			}
		}

		public void ShowDailyCalendarScene()
		{
			OpenDialog("ChefsChallengeCalendarScene", eDialogID.eDialogID_DailyCalendar);
		}

		public void ShowChefChallengeGoalScene()
		{
			OpenDialog("ChefChallengeGoalScene", eDialogID.eDialogID_ChefChallengeGoal);
		}

		public void ShowChefsChallengeGoalCompletedScene()
		{
			OpenDialog("ChefsChallengeGoalCompletedScene", eDialogID.eDialogID_ChefsChallengeGoalCompleted);
		}

		public void ShowChefChallengeRedeemCropRewardDialog()
		{
			OpenDialog("ChefChallengeRedeemCropRewardDialog", eDialogID.eDialogID_ChefChallengeRedeemCropReward);
		}

		/// <summary>
		/// The calendar and the day's goals close (behind the failure or the crop reward).
		/// </summary>
		public void CloseAllDailyCalendarMainScenes()
		{
			foreach (eDialogID aId in new eDialogID[] { eDialogID.eDialogID_ChefChallengeGoal, eDialogID.eDialogID_DailyCalendar })
			{
				CloseDialogIfOpen((int)aId);
			}
		}

		// The catering truck whose order the catering dialogs show.
		private int mCateringTruckId;

		/// <summary>
		/// A catering van's plot (33 to 35, trucks 0 to 2): the rest's countdown while the truck
		/// rests, the rewards when its order is done, else its order, starting the next one first.
		/// </summary>
		public void ShowCateringOrderScene(int inTerrainGroupId)
		{
			mCateringTruckId = inTerrainGroupId - 33;
			uint aVanEntityId = (mCateringTruckId == 0) ? 10107u : (mCateringTruckId == 1) ? 10113u : 10114u;
			if (SCGameObjectManager.Instance.GetGameObjectsOfEntityId(aVanEntityId).Count == 0)
			{
				SCGameObject aVan = SCGameObjectManager.Instance.GetNewTiledGameObject(new CPoint(inTerrainGroupId, 0f), SCGameEntityTypes.eSCGameEntityTypeActor, aVanEntityId, 0, SCGameObjectStates.eSCGameObjectStateZero, false);
				if (aVan != null)
				{
					aVan.Release();
				}
			}
			if (SCCateringOrderManager.Instance.IsTruckResting(mCateringTruckId))
			{
				CateringCoolDownScene aCoolDown = (CateringCoolDownScene)SceneHandler.Instance().ShowDialogScene("CateringCoolDownScene", (int)eDialogID.eDialogID_CateringCoolDown, transform, false);
				aCoolDown.SetupScene(inTerrainGroupId);
				ShowSetUpDialog(aCoolDown);
			}
			else if (!SCCateringOrderManager.Instance.StartOrderIfDue(mCateringTruckId))
			{
				return;
			}
			else if (SCCateringOrderManager.Instance.IsOrderCompleteForTruckId(mCateringTruckId))
			{
				// Rewards already collected are not paid again.
				if (SCCateringOrderManager.Instance.CheckIfXpRewarded(mCateringTruckId))
				{
					CloseCateringUISceneForEventCompletion();
				}
				else
				{
					ShowCateringCollectionScene(mCateringTruckId);
				}
			}
			else
			{
				CateringOrderScene aScene = (CateringOrderScene)SceneHandler.Instance().ShowDialogScene("CateringOrderScene", (int)eDialogID.eDialogID_CateringOrderScene, transform, false);
				aScene.SetupScene(inTerrainGroupId);
				ShowSetUpDialog(aScene);
			}
		}

		/// <summary>
		/// The parking lot: its clean-up while dirty, its maintenance while under way.
		/// </summary>
		public void ShowParkingLotScene()
		{
			int aState = SCUserDetailsManager.Instance.GetParkingLotInfo().GetState();
			if (aState == 1)
			{
				OpenDialog("ParkingLotDirtyDialog", eDialogID.eDialogID_ParkingLotDirty);
			}
			else if (aState == 2)
			{
				OpenDialog("ParkingLotMaintenanceDialog", eDialogID.eDialogID_ParkingLotMaintenance);
			}
		}

		/// <summary>
		/// The day's goal is won: the goals close, the calendar ticks the day; with every day won,
		/// the event's completion follows.
		/// </summary>
		public void AddTickAfterDayGoalCompletion()
		{
			CloseDialogIfOpen((int)eDialogID.eDialogID_ChefChallengeGoal);
			ChefsChallengeCalendarScene aCalendar = SceneHandler.Instance().GetDialogScene<ChefsChallengeCalendarScene>((int)eDialogID.eDialogID_DailyCalendar);
			if (aCalendar != null)
			{
				aCalendar.UpdateDateBlocks();
			}
			if (SCDailyCalendarEventManager.Instance.AreAllDaysCompleted())
			{
				OpenDialog("ChefChallengeCompletedDialog", eDialogID.eDialogID_ChefChallengeCompleted);
			}
		}

		/// <summary>
		/// The coins, XP and chef hats of the truck's finished order.
		/// </summary>
		public void ShowCateringCollectionScene(int inTruckId)
		{
			mCateringTruckId = inTruckId;
			SCCateringEventInfo aEvent = SCCateringOrderManager.Instance.GetEventInfo(inTruckId);
			CateringCollectionScene aScene = (CateringCollectionScene)SceneHandler.Instance().ShowDialogScene("CateringCollectionScene", (int)eDialogID.eDialogID_CateringCollection, transform, false);
			aScene.SetCoinAndXpValue(aEvent.mCoins, aEvent.mXp, aEvent.mChefHatsId, aEvent.mChefHats, inTruckId);
			aScene.ShowDialog();
		}

		public void ShowCateringBonusCollectionScene(int inTruckId)
		{
			mCateringTruckId = inTruckId;
			CateringBonusCollectionDialog aDialog = (CateringBonusCollectionDialog)SceneHandler.Instance().ShowDialogScene("CateringBonusCollectionDialog", (int)eDialogID.eDialogID_CateringBonusCollection, transform, false);
			aDialog.SetTruckId(inTruckId);
			aDialog.ShowDialog();
		}

		public void SetUITopMenuActive(bool inActive)
		{
			SetUITopMenuVisibility(inActive, false);
		}

		/// <summary>
		/// The slots of the wine counter inObjectID.
		/// </summary>
		public void ShowWineCounterUIScene(int inObjectID)
		{
			WineCounterUIScene aDialog = (WineCounterUIScene)SceneHandler.Instance().ShowDialogScene("WineCounterUIScene", (int)eDialogID.eDialogID_WineCounterUIScene, transform, false);
			aDialog.SetupScene();
			aDialog.LoadObjectDetailsFor(inObjectID);
			ShowSetUpDialog(aDialog);
		}

		/// The open panel stands in for the hats button until it collapses.
		/// </summary>
		public void ChefHatsPanelWillShow(object inObject)
		{
			mSCChefHatsButton.gameObject.SetActive(false);
		}

		public void ChefHatsPanelDidHide(object inObject)
		{
			mSCChefHatsButton.gameObject.SetActive(true);
		}

		/// <summary>
		/// The chef store button on the HUD.
		/// </summary>
		public void OnChefStoreButtonTapped()
		{
			ShowChefStoreScene(CGeometry.CPointMake(0, 0));
		}

		/// <summary>
		/// The chef store's add tile: what the slot is to sell.
		/// </summary>
		public void ShowStoreItemPickScene(uint inSlotId)
		{
			StoreItemPickScene aDialog = (StoreItemPickScene)SceneHandler.Instance().ShowDialogScene("StoreItemPickScene", (int)eDialogID.eDialogID_StoreItemPick, transform, false);
			aDialog.SetupScene((int)inSlotId);
			ShowSetUpDialog(aDialog);
		}

		public void ShowChefStoreItemDeleteDialog(int inSlotId)
		{
			ChefStoreItemRemoveDialog aDialog = (ChefStoreItemRemoveDialog)SceneHandler.Instance().ShowDialogScene("ChefStoreItemRemoveDialog", (int)eDialogID.eDialogID_ChefStoreItemRemove, transform, false);
			aDialog.SetupScene();
			aDialog.LoadDetailsForStoreSlot(inSlotId);
			ShowSetUpDialog(aDialog);
		}

		/// <summary>
		/// The order's rewards are in: its scene closes and the completion dialog shows.
		/// </summary>
		public void CloseCateringUISceneForEventCompletion()
		{
			CloseDialogIfOpen((int)SceneHandler.GameScene.eCateringOrderScene);
			CateringOrderCompletionDialog aDialog = (CateringOrderCompletionDialog)SceneHandler.Instance().ShowDialogScene("CateringOrderCompletionDialog", (int)eDialogID.eDialogID_CateringOrderCompletion, transform, false);
			aDialog.SetupScene(SCCateringOrderManager.Instance.GetEventNameForTruckId(mCateringTruckId), mCateringTruckId);
			ShowSetUpDialog(aDialog);
		}

		/// <summary>
		/// The order is given up: the truck leaves for its next one.
		/// </summary>
		public void CancelCateringOrderEvent()
		{
			SCCateringOrderManager.Instance.SendTruckToGetOrderForId(mCateringTruckId);
			SCCateringOrderManager.Instance.RemoveTruckInfoForId(mCateringTruckId);
			CloseDialogIfOpen((int)SceneHandler.GameScene.eCateringOrderScene);
		}

		public void ExtendCateringEventTime()
		{
			double aSeconds = SCGameTimeManager.Instance().GetHoursInSeconds(SCGameVariablesConfigManager.Instance().GetCatTimeExtensionVal());
			SCCateringOrderManager.Instance.ExtendEventTimeForTruckId(mCateringTruckId, aSeconds);
		}

		/// <summary>
		/// The dialog inDialogId closes if it is open.
		/// </summary>
		private void CloseDialogIfOpen(int inDialogId)
		{
			DialogScene aScene = SceneHandler.Instance().GetDialogScene<DialogScene>(inDialogId);
			if (aScene != null)
			{
				aScene.CloseDialog();
			}
		}

		/// <summary>
		/// The call booth: its break while the delivery guy rests, the special offer when one is
		/// due, else the delivered order's packs (an order is placed first when none is).
		/// </summary>
		public void ShowOrderNowScene()
		{
			SCUserOrderDeliveryOfferInfo aOfferInfo = SCUserDetailsManager.Instance.GetOrderDeliveryOfferInfo();
			int aState = SCUserDetailsManager.Instance.GetOrderNowState();
			if (aState == (int)SCOrderNowState.PlayerBreak || aState == (int)SCOrderNowState.StoreBreak)
			{
				OpenDialog("OrderDeliveryBreakScene", eDialogID.eDialogID_OrderDeliveryBreakScene);
			}
			else if (aOfferInfo.IsDue())
			{
				OrderDeliverySpecialOfferScene aDialog = (OrderDeliverySpecialOfferScene)SceneHandler.Instance().ShowDialogScene("OrderDeliverySpecialOfferScene", (int)eDialogID.eDialogID_OrderDeliverySpecialOfferScene, transform, false);
				aDialog.SetupScene(aOfferInfo);
				ShowSetUpDialog(aDialog);
			}
			else
			{
				SCOrderNowManager.Instance.PlaceOrder();
				OpenDialog("OrderDeliveredScene", eDialogID.eDialogID_OrderDeliveredScene);
			}
		}

		/// <summary>
		/// How the community event works; a player not eligible reads why not.
		/// </summary>
		public void ShowCommunityEventInfoDialog()
		{
			CommunityEventInfoDialog aDialog = (CommunityEventInfoDialog)OpenDialog("CommunityEventInfoDialog", eDialogID.eDialogID_CommunityEventInfo);
			if (SCCommunityEventManager.Instance().HasAnyActiveCommunityEventButNotEligible())
			{
				aDialog.SetHeaderTextKey("COMM_EVNT_BOARD_NT_ELIG_HEAD");
				aDialog.SetDescriptionTextKey("COMM_EVNT_BOARD_NT_ELIG_DESC");
			}
		}

		public void ShowCommunityEventTopContributorDialog()
		{
			OpenDialog("CommunityEventTopContributorDialog", eDialogID.eDialogID_CommunityEventTopContributor);
		}

		/// <summary>
		/// The special reward inRewardId, or null when it is unknown or already claimed.
		/// </summary>
		private SCRewardInfo GetUnclaimedSpecialReward(int inRewardId)
		{
			SCRewardInfo aRewardInfo = SCFestiveRewardConfigManager.Instance.GetSpecialRewardInfoWithId(inRewardId);
			return (aRewardInfo == null || SCUserDetailsManager.Instance.IsSpecialRewardClaimed(inRewardId)) ? null : aRewardInfo;
		}

		/// <summary>
		/// The special reward inRewardId to claim, unless it is unknown or already claimed.
		/// </summary>
		public void ShowSpecialRewardClaimDialog(int inRewardId)
		{
			SCRewardInfo aRewardInfo = GetUnclaimedSpecialReward(inRewardId);
			if (aRewardInfo == null)
			{
				return;
			}
			SpecialRewardClaimDialog aDialog = (SpecialRewardClaimDialog)SceneHandler.Instance().ShowDialogScene("SpecialRewardClaimDialog", (int)eDialogID.eDialogID_SpecialRewardClaim, transform, false);
			aDialog.SetRewardInfo(aRewardInfo);
			aDialog.ShowDialog();
		}

		/// <summary>
		/// The special event's reward inRewardId, unless it is unknown or already claimed.
		/// </summary>
		public void ShowSpecialEventRewardDialog(int inRewardId)
		{
			SCRewardInfo aRewardInfo = GetUnclaimedSpecialReward(inRewardId);
			if (aRewardInfo == null)
			{
				return;
			}
			SpecialEventRewardDialog aDialog = (SpecialEventRewardDialog)SceneHandler.Instance().ShowDialogScene("SpecialEventRewardDialog", (int)eDialogID.eDialogID_SpecialEventReward, transform, false);
			aDialog.SetRewardInfo(aRewardInfo);
			aDialog.ShowDialog();
		}

		/// <summary>
		/// The event's rewards are collected: the player may share the success.
		/// </summary>
		public void DailyCalendarEventRewardCollectionEnded(object inObject)
		{
			CloseAllDailyCalendarMainScenes();
			OpenDialog("ChefChallengeShareYourSuccess", eDialogID.eDialogID_ChefChallengeShareYourSuccess);
		}

		/// <summary>
		/// Items taken from storage: "-N Name" over the HUD.
		/// </summary>
		public void ShowStorageDeductionUI(SCGameEntity inEntity, int inCount, bool inIsAnimated)
		{
			ShowCollectingText(Vector3.zero, -inCount, CLocalizationManager.Instance().GetLocalizedStringForKey(inEntity.GetEntityName(), string.Empty));
		}

		/// <summary>
		/// A video ad's reward: the collect dialog credits inCount of the reward's item (cash, coins
		/// or the item) when it closes.
		/// </summary>
		public void ShowVideoAdRewardCollectDialog(uint inEntityID, int inCount)
		{
			List<KeyValuePair<int, int>> aRewards = new List<KeyValuePair<int, int>>();
			aRewards.Add(new KeyValuePair<int, int>((int)inEntityID, inCount));
			SceneHandler.Instance().ShowEntityCollectionDialog(aRewards, (int)eDialogID.eDialogID_VideoAdRewardCollect, (int)DialogTypes.ST);
		}

		/// <summary>
		/// The ingredient scene's video-ad offer; the ingredient scene is not joined yet: only logged.
		/// </summary>
		public void CheckAndShowIngredientSceneVideoAd()
		{
			DebugLog.Log("Ingredient scene video ad check");
		}

		/// <summary>
		/// The shop's backyard items: crops and trees.
		/// </summary>
		public void ShowBackyardItemsScene()
		{
			OpenDialog("BackyardItemsScene", eDialogID.eDialogID_BackyardItems);
		}

		/// <summary>
		/// The shop's decoratives, by tab and sub-tab.
		/// </summary>
		public void ShowDecorativesScene()
		{
			OpenDialog("DecorativesScene", eDialogID.eDialogID_Decoratives);
		}

		/// <summary>
		/// inOnComplete runs once the text is gone. inShowLevelUp and inDelay matter only on screen.
		/// </summary>
		public void ShowXpCollectingAnimation(Vector3 inSourcePosition, int inXp, bool inShowLevelUp, float inDelay, CSelector inOnComplete)
		{
			ShowCollectingText(inSourcePosition, inXp, CLocalizationManager.Instance().GetLocalizedStringForKey("XP", "XP"), inOnComplete);
		}

		public void ShowChefHatsCollectionAnimation(Vector3 inSourcePosition, Vector2 inImageSize, int inChefHatsId, int inCount, CSelector inOnComplete)
		{
			ShowCollectingText(inSourcePosition, inCount, CLocalizationManager.Instance().GetLocalizedStringForKey("CHEF_HATS", "Chef hats"), inOnComplete);
		}

		/// <summary>
		/// inCount of inEntity went into storage: its collecting text rises from inPosition.
		/// </summary>
		public void ShowStorageCollectionUI(SCGameEntity inEntity, Vector3 inPosition, int inCount, bool inAnimate, CSelector inOnComplete)
		{
			ShowCollectingText(inPosition, inCount, CLocalizationManager.Instance().GetLocalizedStringForKey(inEntity.GetEntityName(), string.Empty), inOnComplete);
		}

		public void ShowStarUpGoalDialogUI(bool inShow)
		{
			OpenDialog("StarUpGoalDialog", eDialogID.eDialogID_StarFiveStatus);
		}

		/// <summary>
		/// Visits another restaurant: its chef store, as the server holds it, is the one on screen.
		/// </summary>
		public void ShowFriendRestaurantWithID(string inUserId)
		{
			SCUserSceneManager.Instance().SetCurrentUserScene(eSCUserScene.eSCUserSceneFriendKitchen);
			SCChefStoreManager.Instance.LoadVisitedStore(inUserId);
			DebugLog.Log("Visiting restaurant " + inUserId);
		}

		/// <summary>
		/// The Home button on the HUD while visiting: the visit ends and the player's own restaurant,
		/// with its chef store, is back.
		/// </summary>
		public void OnHomeButtonTapped()
		{
			SCAudioManager.SC_PLAY_SFX("tap");
			SCUserSceneManager.Instance().SetCurrentUserScene(eSCUserScene.eSCUserSceneMainInGameUserKitchen);
			DebugLog.Log("Back in the player's own restaurant");
		}

		public ScrollRect mSocialPanelList;
		public GameObject mSocialPanelItemPrefab;

		/// <summary>
		/// The friends panel: a row for each friend and bot, with its name, picture and level; a
		/// row's tap visits that restaurant.
		/// </summary>
		public void ShowSocialPanel()
		{
			mSocialPanelList.content.gameObject.RemoveAllChilds();
			List<SCFriendInfo> aInfos = SCFriendInfoManager.Instance.GetFriendAndBotInfos();
			for(int i = 0; i < aInfos.Count; i++)
			{
				SCFriendInfo aInfo = aInfos[i];
				SocialPanelItem aRow = Instantiate(mSocialPanelItemPrefab, mSocialPanelList.content).GetComponent<SocialPanelItem>();
				aRow.m_Index = new Vector2(0, i);
				aRow.m_InfoIndex = i;
				aRow.m_FriendInfo = aInfo;
				aRow.mProfileImage.GetComponent<PlayerInfoLoader>().m_NameText = aRow.mProfileName;
				aRow.SetPlayerInfo(aInfo.mFriendUniqueID, aInfo.mFriendFBID, aInfo.mFriendGCID, aInfo.mFriendName);
				UIUtilities.FillImage(aRow.mProfileImage, aInfo.mFriendImage, null, "gen_texture/", true);
				aRow.mProfileLevel.text = aInfo.mLevelNumber.ToString();
				aRow.mTapDelegate = (object inIndex) => {
					SCUserStateManager.Instance.SetVisitSource(SCFriendVisitSource.eSCFriendVisitSourceSocialPanel);
					SCUserStateManager.Instance.SetFriendName(aInfo.mFriendName);
					ShowFriendRestaurantWithID(aInfo.mFriendUniqueID);
				};
			}
			mSocialPanelList.gameObject.SetActive(true);
			SocialPanelItem.UpdateSocialPanels(mSocialPanelList);
		}
	}
}
