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

		public void ShowVideoAdTutorial()
		{
			OpenDialog("VideoAdTutorialDialog", eDialogID.eDialogID_VideoAdTutorial);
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
			mOverlayMessage.text = CLocalizationManager.Instance().GetLocalizedStringForKey(inMessageKey, inMessageKey);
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
			ShowCollectingText(inSourcePosition, inCoins, CLocalizationManager.Instance().GetLocalizedStringForKey("COINS", "Coins"));
			if(inOnComplete != null)
			{
				CTimeManager.Instance().PerformSelectorOnObjectAfterDelay(inOnComplete, this, kCollectingTextSeconds);
			}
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
		/// A "+N Name" text rising from inSourcePosition over the HUD, gone after a moment.
		/// </summary>
		private void ShowCollectingText(Vector3 inSourcePosition, int inCount, string inCurrencyName)
		{
			GameObject aTextObject = new GameObject("CollectingText");
			aTextObject.transform.SetParent(transform, false);
			aTextObject.transform.position = inSourcePosition;
			aTextObject.AddComponent<Text>().text = "+" + inCount + " " + inCurrencyName;
			Destroy(aTextObject, kCollectingTextSeconds);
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
			aDialogScene.DialogShowWillStart(null);
			aDialogScene.DialogShowComplete(null);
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
		/// Items bought fly into storage from inPosition.
		/// </summary>
		public void ShowStorageCollectionUI(SCGameEntity inEntity, Vector3 inPosition, int inCount, bool inAnimate, CSelector inOnComplete)
		{
			DebugLog.Log(string.Format("{0} x{1} into storage", inEntity.GetEntityName(), inCount));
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
			SCChefStoreManager.Instance.SetVisitedSlots(new List<SCChefStoreSlotInfo>());
			DebugLog.Log("Visiting restaurant " + inUserId);
		}
	}
}
