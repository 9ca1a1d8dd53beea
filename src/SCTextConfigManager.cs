using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Neuron;

namespace StarChef
{
	/// <summary>
	/// The look of the game's labels by text id, from the text_data rows (size, colour and the
	/// localization key of the label's text), and the extraction of a language's texts into the
	/// localization file that CLocalizationManager reads.
	/// </summary>
	public partial class SCTextConfigManager
	{
		private Dictionary<string, Dictionary<string, object>> mTextInfos = new Dictionary<string, Dictionary<string, object>>();

		private static SCTextConfigManager sInstance = null;

		public static SCTextConfigManager Instance()
		{
			if(sInstance == null)
			{
				sInstance = new SCTextConfigManager();
			}
			return sInstance;
		}

		public void InitFromJSON(List<object> inJsonValue)
		{
			mTextInfos.Clear();
			foreach(object aRow in inJsonValue)
			{
				Dictionary<string, object> aTextInfo = (Dictionary<string, object>)aRow;
				mTextInfos[SCJsonValue.GetString(aTextInfo, "id", string.Empty)] = aTextInfo;
			}
		}

		/// <summary>
		/// Writes the language rows ({"key", "text"}) as one key-to-text object into the
		/// localization file, replacing the language held before, and loads them.
		/// </summary>
		public void InitLocalizationTextFromJSON(List<object> inJsonValue)
		{
			Dictionary<string, object> aTexts = new Dictionary<string, object>();
			foreach(object aRow in inJsonValue)
			{
				Dictionary<string, object> aText = (Dictionary<string, object>)aRow;
				aTexts[SCJsonValue.GetString(aText, "key", string.Empty)] = SCJsonValue.GetString(aText, "text", string.Empty);
			}
			string aPath = CPathUtilities.GetFullPathForPathFromDocumentDirectory(CLocalizationManager.kLocalizationFilePath);
			Directory.CreateDirectory(Path.GetDirectoryName(aPath));
			File.WriteAllText(aPath, MiniJSON.Json.Serialize(aTexts));
			CLocalizationManager.Instance().SetLocalizedStrings(aTexts);
		}

		/// <summary>
		/// Styles the label as its text id says and sets its localized text. inKeepText keeps the
		/// label's own text (a value the caller writes), inUpperCase shows the text in capitals and
		/// inBestFit lets the text shrink to fit. An unknown id leaves the label as it is; a row
		/// without a text only styles it.
		/// </summary>
		public void ApplyTextToTextComponent(Text inTextComponent, string inTextId, bool inKeepText = false, bool inUpperCase = false, bool inBestFit = false)
		{
			Dictionary<string, object> aTextInfo = null;
			if(!mTextInfos.TryGetValue(inTextId, out aTextInfo))
			{
				DebugLog.Log("No text config for " + inTextId);
				return;
			}
			inTextComponent.fontSize = SCJsonValue.GetInt(aTextInfo, "size", inTextComponent.fontSize);
			uint aRGB = 0;
			if(uint.TryParse(SCJsonValue.GetString(aTextInfo, "color", string.Empty), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out aRGB))
			{
				inTextComponent.color = new Color32((byte)(aRGB >> 16), (byte)(aRGB >> 8), (byte)aRGB, 255);
			}
			inTextComponent.resizeTextForBestFit = inBestFit;
			string aText = inTextComponent.text;
			if(!inKeepText && aTextInfo.ContainsKey("text"))
			{
				string aKey = SCJsonValue.GetString(aTextInfo, "text", string.Empty);
				aText = CLocalizationManager.Instance().GetLocalizedStringForKey(aKey, aKey);
			}
			inTextComponent.text = inUpperCase ? aText.ToUpper() : aText;
		}
	}
}
