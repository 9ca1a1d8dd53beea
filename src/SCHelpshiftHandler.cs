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
	}
}
