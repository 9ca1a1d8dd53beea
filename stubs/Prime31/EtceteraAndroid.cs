// Stand-in for the Prime31 Etcetera Android plugin: native alert dialogs, kept as text for the host to show.
using UnityEngine;

namespace Prime31
{
	public static class EtceteraAndroid
	{
		// The alert on screen, "<title> | <message> | [<positive>]" plus " [<negative>]"; null when none.
		public static string PendingAlert = null;
		// The dialog theme the next alerts are drawn with.
		static int sAlertDialogTheme = 0;

		internal static string[] mPendingButtons = new string[0];

		public static void setAlertDialogTheme(int inTheme)
		{
			sAlertDialogTheme = inTheme;
		}

		public static void showAlert(string inTitle, string inMessage, string inPositiveButton)
		{
			ShowAlertWithButtons(inTitle, inMessage, new string[] { inPositiveButton });
		}

		public static void showAlert(string inTitle, string inMessage, string inPositiveButton, string inNegativeButton)
		{
			ShowAlertWithButtons(inTitle, inMessage, new string[] { inPositiveButton, inNegativeButton });
		}

		static void ShowAlertWithButtons(string inTitle, string inMessage, string[] inButtons)
		{
			// The manager receives the answer, so it must exist before the alert is up.
			EtceteraAndroidManager.EnsureExists();
			string alert = inTitle + " | " + inMessage + " |";
			foreach(string button in inButtons)
			{
				alert += " [" + button + "]";
			}
			mPendingButtons = inButtons;
			PendingAlert = alert;
			Debug.Log("[alert] (theme " + sAlertDialogTheme + ") " + alert);
		}

		internal static void DismissAlert()
		{
			PendingAlert = null;
			mPendingButtons = new string[0];
		}
	}
}
