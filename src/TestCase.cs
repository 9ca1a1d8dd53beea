/*
 * Sends one sample user event with two detail values through the SegTar events manager once that
 * manager reports a successful initialization.
 */
using UnityEngine;
using System.Collections.Generic;
using SegTar;

public class TestCase : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
		// The handler is attached before Init, so the completion event raised by initialization
		// reaches it.
		SegTar.SegTarEventsManager.OnSDKInitalizationComplete += OnSDKInitalizationComplete;
		SegTarEventsManager.Instance.EnableServer (2);
		SegTarEventsManager.Instance.EnableDebugLogs (true);
		SegTarEventsManager.Instance.Init ("com.ZaldaLia.starchef", "YOUR_SEGTAR_SECRET_KEY");
	}

	void OnSDKInitalizationComplete(bool success)
	{
		// A failed initialization sends nothing.
		if (success) 
		{
			SegTar.STEUserEvent ste = new SegTar.STEUserEvent ();
			ste.gcID = "gc1234567890";
			Dictionary<string,System.Object> dictSte = new Dictionary<string,System.Object> ();
			dictSte ["l"] = 1;
			dictSte ["cash"] = 840;
			ste.details = dictSte;

			SegTarEventsManager.Instance.SendUserEvent (ste);
		}
	}
}
