// Stand-in for the Prime31 Localytics analytics plugin: keeps sessions, custom dimensions and tagged events in memory.
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class Localytics
	{
		public static string AppKey = null;
		public static string CustomerId = null;
		public static int SessionCount = 0;
		public static Dictionary<int, string> CustomDimensions = new Dictionary<int, string>();
		public static List<KeyValuePair<string, Dictionary<string, string>>> TaggedEvents = new List<KeyValuePair<string, Dictionary<string, string>>>();

		// A null key means the one in the app's manifest.
		public static void init(string inAppKey)
		{
			AppKey = inAppKey;
			Debug.Log("Localytics: init " + (inAppKey ?? "(manifest key)"));
		}

		public static void setCustomerId(string inCustomerId)
		{
			CustomerId = inCustomerId;
			Debug.Log("Localytics: customer id " + inCustomerId);
		}

		public static void startSession()
		{
			SessionCount++;
			Debug.Log("Localytics: session " + SessionCount + " started");
		}

		public static void setCustomDimension(int inDimension, string inValue)
		{
			CustomDimensions[inDimension] = inValue;
			Debug.Log("Localytics: dimension " + inDimension + " = " + inValue);
		}

		// Null when the dimension was never set.
		public static string getCustomDimension(int inDimension)
		{
			string value = null;
			CustomDimensions.TryGetValue(inDimension, out value);
			return value;
		}

		public static void tagEvent(string inEventName, Dictionary<string, string> inAttributes)
		{
			Dictionary<string, string> attributes = (inAttributes != null) ? new Dictionary<string, string>(inAttributes) : new Dictionary<string, string>();
			TaggedEvents.Add(new KeyValuePair<string, Dictionary<string, string>>(inEventName, attributes));
			Debug.Log("Localytics: event " + inEventName + " (" + string.Join(", ", attributes) + ")");
		}
	}
}
