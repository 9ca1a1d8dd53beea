// Stand-in for the Helpshift help-desk SDK: it keeps the language its FAQs are shown in.
using UnityEngine;

namespace Helpshift
{
	public class HelpshiftSdk
	{
		static readonly HelpshiftSdk s_Instance = new HelpshiftSdk();

		public string Language { get; private set; } = "en";

		public static HelpshiftSdk getInstance() { return s_Instance; }

		public void setSDKLanguage(string language)
		{
			Language = language;
			Debug.Log("Helpshift: language " + language);
		}

		/// <summary>The FAQ screen is not drawn; it is logged.</summary>
		public void showFAQs()
		{
			Debug.Log("Helpshift: FAQs");
		}
	}
}
