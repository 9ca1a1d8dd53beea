using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The languages the game offers, in the order of the game variables' "languages" rows, each
	/// a key ("en") and its name in that language.
	/// </summary>
	public partial class SCLanguageConfigManager
	{
		private List<string> mLanguageKeys = new List<string>();
		private Dictionary<string, string> mLanguageNames = new Dictionary<string, string>();

		private static SCLanguageConfigManager sInstance = null;

		public static SCLanguageConfigManager Instance()
		{
			if(sInstance == null)
			{
				sInstance = new SCLanguageConfigManager();
			}
			return sInstance;
		}

		/// <summary>
		/// Without "languages" the list stays as it was.
		/// </summary>
		public void InitFromJSON(Dictionary<string, object> inJsonValue)
		{
			if(inJsonValue != null && inJsonValue.ContainsKey("languages"))
			{
				mLanguageKeys.Clear();
				mLanguageNames.Clear();
				foreach(object aRow in (List<object>)inJsonValue["languages"])
				{
					Dictionary<string, object> aLanguage = (Dictionary<string, object>)aRow;
					string aKey = SCJsonValue.GetString(aLanguage, "key", string.Empty);
					mLanguageKeys.Add(aKey);
					mLanguageNames[aKey] = SCJsonValue.GetString(aLanguage, "name", aKey);
				}
			}
		}

		public int GetCountOfLanguage()
		{
			return mLanguageKeys.Count;
		}

		public string GetLanguageKeyAtIndex(int inIndex)
		{
			return (inIndex >= 0 && inIndex < mLanguageKeys.Count) ? mLanguageKeys[inIndex] : string.Empty;
		}

		public string GetLanguageNameForKey(string inKey)
		{
			string aName;
			return mLanguageNames.TryGetValue(inKey, out aName) ? aName : inKey;
		}
	}
}
