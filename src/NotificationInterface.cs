using Unity.Notifications.Android;

namespace StarChef
{
	/// <summary>
	/// The game's notifications with the system: the channel they are posted on is registered once.
	/// </summary>
	public partial class NotificationInterface
	{
		public const string kChannelId = "game_default";

		private static NotificationInterface sInstance = null;

		private NotificationInterface()
		{
			AndroidNotificationCenter.RegisterNotificationChannel(new AndroidNotificationChannel(kChannelId, "Game", "Reminders from the game", Importance.Default));
		}

		public static NotificationInterface SharedInstance()
		{
			if(sInstance == null)
			{
				sInstance = new NotificationInterface();
			}
			return sInstance;
		}
	}
}
