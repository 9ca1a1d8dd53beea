namespace StarChef
{
	/// <summary>
	/// Names of the analytics events and the payload formats the screens fill in.
	/// </summary>
	public static partial class SCEventNames
	{
		// The currencies a virtual item is bought with.
		public const string VIRTUAL_CURRENCY_COINS = "Coins";
		public const string VIRTUAL_CURRENCY_GOODIES = "Goodies";

		// Settings: the payloads are JSON objects filled by CStringWithFormat.
		public const string SETTING_MUSIC = "Setting_Music";
		public const string SETTING_SFX = "Setting_SFX";
		public const string SETTING_OTHER = "Setting_Other";
		public const string SETTING_SOUND_PAYLOAD = "{\"On\":%d,\"Off\":%d}";
		public const string SETTING_OTHER_PAYLOAD = "{\"Language\":%d,\"Advanced\":%d,\"About\":%d,\"Notification\":%d}";

		// Social: where a share or a "like us" went, and where it was offered.
		public const string SHARE_MEDIA_FACEBOOK = "Facebook";
		public const string FB_LIKE_LOC_SETTINGS = "Settings";
	}
}
