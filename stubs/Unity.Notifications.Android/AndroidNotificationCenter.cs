// Stand-in for Unity's Mobile Notifications package on Android: notification channels and the notifications scheduled or shown by the app.
using System.Collections.Generic;
using UnityEngine;

namespace Unity.Notifications.Android
{
	public enum Importance { None = 0, Low = 2, Default = 3, High = 4 }

	public struct AndroidNotificationChannel
	{
		public string Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public Importance Importance { get; set; }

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
		public static Dictionary<string, AndroidNotificationChannel> Channels = new Dictionary<string, AndroidNotificationChannel>();
		// Titles of the app's notifications still scheduled or in the status bar; the system keeps them across launches.
		public static List<string> Notifications = new List<string>();

		public static void RegisterNotificationChannel(AndroidNotificationChannel channel)
		{
			Channels[channel.Id] = channel;
			Debug.Log("Notifications: channel " + channel.Id + " registered");
		}

		public static void CancelAllNotifications()
		{
			Debug.Log("Notifications: " + Notifications.Count + " cancelled");
			Notifications.Clear();
		}
	}
}
