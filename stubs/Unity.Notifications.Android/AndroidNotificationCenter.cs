// Stand-in for Unity's Mobile Notifications package on Android: notification channels, and the cancelling of the app's notifications.
using UnityEngine;

namespace Unity.Notifications.Android
{
	public enum Importance { None = 0, Low = 2, Default = 3, High = 4 }

	public struct AndroidNotificationChannel
	{
		public string Id { get; }
		public string Name { get; }
		public string Description { get; }
		public Importance Importance { get; }

		public AndroidNotificationChannel(string id, string name, string description, Importance importance)
		{
			Id = id;
			Name = name;
			Description = description;
			Importance = importance;
		}
	}

	public static class AndroidNotificationCenter
	{
		/// <summary>
		/// Only logs; Unity's package registers the channel with Android.
		/// </summary>
		public static void RegisterNotificationChannel(AndroidNotificationChannel channel)
		{
			Debug.Log("Notifications: channel " + channel.Id + " (" + channel.Name + ": " + channel.Description + ", " + channel.Importance + ") registered");
		}

		/// <summary>
		/// Only logs; Unity's package cancels shown and scheduled notifications.
		/// </summary>
		public static void CancelAllNotifications()
		{
			Debug.Log("Notifications: all cancelled");
		}
	}
}
