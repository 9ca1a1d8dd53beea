namespace StarChef
{
	/// <summary>
	/// Ids of native alerts (what their answer does) and of the scenes and dialogs the HUD opens.
	/// </summary>
	public enum eDialogID
	{
		eDialogID_None = 0,
		eDialogID_Decoratives = 21001,
		eDialogID_SplDecorativeStatus = 21002,
		eDialogID_BackyardItems = 21003,
		eDialogID_TerrainConstructing = 21004,
		eDialogID_TerrainItemInfo = 21005,
		eDialogID_TerrainItemInfoBig = 21006,
		eDialogID_RestaurantBoardPlacement = 21007,
		// TerrainConstructScene closes itself by this number.
		eDialogID_TerrainConstruct = 28001,
		eDialogID_Achievements = 18001,
		eDialogID_LevelUp = 18002,
		eDialogID_GoalAchieved = 18003,
		eDialogID_EntityCollection = 30008,
		eDialogID_ExitGame = 1001,
		eDialogID_OrderView = 11001,
		eDialogID_InAppCollect = 12001,
		eDialogID_InApp = 12002,
		eDialogID_RecipeCookScene = 22001,
		eDialogID_StorageFull = 22002,
		eDialogID_OutOfCurrency = 12003,
		eDialogID_Instant = 12004,
		eDialogID_BoosterPack = 12005,
		eDialogID_BoosterPackStatus = 12006,
		eDialogID_BoosterPackCollect = 12011,
		eDialogID_VideoAdBegin = 13001,
		eDialogID_VideoAdEnd = 13002,
		eDialogID_VideoAdTutorial = 13003,
		eDialogID_SocialLoginReminder = 14001,
		eDialogID_Settings = 15001,
		eDialogID_AdvancedSettings = 15002,
		eDialogID_About = 15003,
		eDialogID_ChangeRestaurantName = 15004,
		eDialogID_LanguageSelection = 15005,
		eDialogID_LocalNotificationSelection = 15006,
		eDialogID_Help = 16001,
		eDialogID_ThemeGreeting = 16002,
		eDialogID_YouHaveAGift = 16003,
		eDialogID_StarFiveStatus = 16004,
		eDialogID_SpeedyServiceActive = 16005,
		eDialogID_ChefCircle = 16006,
		eDialogID_TutorialBig = 17001,
		eDialogID_TutorialCallout = 17002,
	}
}
