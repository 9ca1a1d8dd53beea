// Stand-in for the Apsalar analytics Unity SDK: the scene component that starts a session, and the events reported to it.
using UnityEngine;

public class Apsalar : MonoBehaviour
{
	public string APIkey;
	public string secret;
	public bool useDeepLinks;
	public bool autoIAPComplete;

	void Start()
	{
		Debug.Log("Apsalar: session started for " + APIkey);
	}

	public static void Event(string name, params object[] args)
	{
		Debug.Log("Apsalar: event " + name + " (" + string.Join(", ", args) + ")");
	}
}
