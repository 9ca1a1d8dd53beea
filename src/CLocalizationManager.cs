using System.Collections.Generic;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// Looks texts up by key in the current language's table, loaded from the localization file that
	/// SCTextConfigManager extracts from the language config.
	/// </summary>
	public partial class CLocalizationManager
	{
		// One file, under the documents folder, holds the current language's texts.
		public const string kLocalizationFilePath = "en.lproj/Localization.json";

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
		/// Replaces the table by the localization file's texts; without the file the table stays.
		/// </summary>
		public void LoadLocalizationForCurrentLanguage()
		{
			string aPath = CPathUtilities.GetFullPathForPathFromDocumentDirectory(kLocalizationFilePath);
			Dictionary<string, object> aTexts = MiniJSON.Json.Deserialize(CFileManager.GetFileContent(aPath)) as Dictionary<string, object>;
			if(aTexts == null)
			{
				DebugLog.Log("No localization file at " + aPath);
				return;
			}
			SetLocalizedStrings(aTexts);
		}

		/// <summary>
		/// Replaces the table by these key-to-text pairs.
		/// </summary>
		public void SetLocalizedStrings(Dictionary<string, object> inTexts)
		{
			mLocalizedStrings.Clear();
			foreach(KeyValuePair<string, object> aText in inTexts)
			{
				mLocalizedStrings[aText.Key] = aText.Value as string;
			}
		}

		public string GetSelectedLanguage()
		{
			return SCUtilities.GetSelectedLanguage();
		}

		/// <summary>
		/// A key missing from the table gives the key itself.
		/// </summary>
		public string GetLocalizedStringForKey(string inKey)
		{
			return GetLocalizedStringForKey(inKey, inKey);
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
