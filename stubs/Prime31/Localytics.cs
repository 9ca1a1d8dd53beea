// Stand-in for the Prime31 Localytics analytics plugin: sessions, custom dimensions (kept in memory) and tagged events.
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class Localytics
	{
		static Dictionary<int, string> sCustomDimensions = new Dictionary<int, string>();

		// A null key means the one in the app's manifest.
		public static void init(string inAppKey)
		{
			Debug.Log("Localytics: init " + (inAppKey ?? "(manifest key)"));
		}

		public static void setCustomerId(string inCustomerId)
		{
			Debug.Log("Localytics: customer id " + inCustomerId);
		}

		public static void startSession()
		{
			Debug.Log("Localytics: session started");
		}

		public static void setCustomDimension(int inDimension, string inValue)
		{
			sCustomDimensions[inDimension] = inValue;
			Debug.Log("Localytics: dimension " + inDimension + " = " + inValue);
		}

		// Null when the dimension was never set.
		public static string getCustomDimension(int inDimension)
		{
			string value = null;
			sCustomDimensions.TryGetValue(inDimension, out value);
			return value;
		}

		public static void tagEvent(string inEventName, Dictionary<string, string> inAttributes)
		{
			Debug.Log("Localytics: event " + inEventName + " (" + string.Join(", ", inAttributes) + ")");
		}
	}
}
