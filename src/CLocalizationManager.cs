using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Looks texts up by key in the loaded language table (filled from the language config).
	/// </summary>
	public partial class CLocalizationManager
	{
		private Dictionary<string, string> mLocalizedStrings = new Dictionary<string, string>();

		private static CLocalizationManager sInstance = null;

		public static CLocalizationManager Instance()
		{
			if(sInstance == null)
			{
				sInstance = new CLocalizationManager();
			}
			return sInstance;
		}

		/// <summary>
		/// A key missing from the table gives inDefault.
		/// </summary>
		public string GetLocalizedStringForKey(string inKey, string inDefault)
		{
			string aLocalizedString = null;
			if(!string.IsNullOrEmpty(inKey) && mLocalizedStrings.TryGetValue(inKey, out aLocalizedString))
			{
				return aLocalizedString;
			}
			return inDefault;
		}
	}
}
