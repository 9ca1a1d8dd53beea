// Stand-in for the Branch referral-link SDK for Unity: starts a session and reports the parameters of the link the app was opened with.
using System;
using System.Collections.Generic;
using UnityEngine;

public delegate void BranchCallbackWithParams(Dictionary<string, object> parameters, string error);

public class Branch
{
	// The referral link the app was opened with ("https://...?referrer=ID&..."); null for a plain launch.
	public static string LaunchLink = null;

	/// <summary>
	/// Starts the session and answers with the link's query parameters, plus "+clicked_branch_link"
	/// telling whether the app was opened from a link.
	/// </summary>
	public static void initSession(BranchCallbackWithParams callback)
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		parameters["+clicked_branch_link"] = !string.IsNullOrEmpty(LaunchLink);
		if(!string.IsNullOrEmpty(LaunchLink))
		{
			foreach(string pair in new Uri(LaunchLink).Query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries))
			{
				string[] keyValue = pair.Split('=', 2);
				parameters[Uri.UnescapeDataString(keyValue[0])] = (keyValue.Length > 1) ? Uri.UnescapeDataString(keyValue[1]) : string.Empty;
			}
		}
		Debug.Log("Branch: session started" + (string.IsNullOrEmpty(LaunchLink) ? string.Empty : " from " + LaunchLink));
		if(callback != null)
		{
			callback(parameters, null);
		}
	}
}
