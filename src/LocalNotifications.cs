using Unity.Notifications.Android;

namespace StarChef
{
	/// <summary>
	/// The game's local notifications; those left from an earlier session are cleared at start.
	/// </summary>
	public partial class LocalNotifications
	{
		private static LocalNotifications sInstance = null;

		public static LocalNotifications SharedInstance()
		{
			if(sInstance == null)
			{
				sInstance = new LocalNotifications();
			}
			return sInstance;
		}

		public static void ClearAllNotification()
		{
			AndroidNotificationCenter.CancelAllNotifications();
		}
	}
}
