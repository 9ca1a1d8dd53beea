// Stand-in for the Apsalar analytics Unity SDK: the scene component that starts a session, and the events reported to it.
using System.Collections.Generic;
using UnityEngine;

public class Apsalar : MonoBehaviour
{
	public string APIkey;
	public string secret;
	public bool useDeepLinks;
	public bool autoIAPComplete;

	// The key the running session was started with; null before one starts.
	public static string SessionKey = null;
	// Each event's name with its arguments, in order.
	public static List<KeyValuePair<string, object[]>> Events = new List<KeyValuePair<string, object[]>>();

	void Start()
	{
		SessionKey = APIkey;
		Debug.Log("Apsalar: session started for " + APIkey);
	}

	public static void Event(string name, params object[] args)
	{
		Events.Add(new KeyValuePair<string, object[]>(name, args ?? new object[0]));
		Debug.Log("Apsalar: event " + name + ((args != null && args.Length > 0) ? " (" + string.Join(", ", args) + ")" : string.Empty));
	}
}
