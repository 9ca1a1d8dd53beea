using Helpshift;

namespace StarChef
{
	/// <summary>
	/// The help-desk SDK: its FAQs speak the player's language.
	/// </summary>
	public class SCHelpshiftHandler
	{
		private static SCHelpshiftHandler sInstance = null;

		public static SCHelpshiftHandler Instance()
		{
			if(sInstance == null)
			{
				sInstance = new SCHelpshiftHandler();
			}
			return sInstance;
		}

		public void SetHelpShiftSDKLanguage(string inLanguage)
		{
			HelpshiftSdk.getInstance().setSDKLanguage(inLanguage);
		}

		/// <summary>
		/// The help-desk's FAQs (inSection is the game's FAQ section).
		/// </summary>
		public void ShowFAQs(int inSection)
		{
			HelpshiftSdk.getInstance().showFAQs();
		}
	}
}
