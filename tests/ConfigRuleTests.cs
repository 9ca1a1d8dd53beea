using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using StarChef;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The rules J2 rests on: the digest check, the fall-back to the files, a missing text, every text the code asks for.</summary>
	public class ConfigRuleTests
	{
		static ConfigRuleTests()
		{
			System.Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", System.IO.Directory.CreateTempSubdirectory("rules").FullName);
		}

		[Fact]
		public void ADigestMismatchQueuesThatConfig()
		{
			Server.GameServer.Reachable = true;
			Dictionary<string, object> reply = Server.GameServer.Post((int)SC_MESSAGE_TYPE.SCM_CONFIG_CHECKSUM, new Dictionary<string, object>());
			Dictionary<string, object> digests = (Dictionary<string, object>)((Dictionary<string, object>)reply["message_data"])["checksum"];
			SCGameConfigManager.Instance().CheckIntegrirty(digests);
			Assert.False(SCGameConfigManager.Instance().NeedsConfigUpdate());

			digests["virtual_items"] = "0123456789abcdef0123456789abcdef";
			SCGameConfigManager.Instance().CheckIntegrirty(digests);
			Assert.True(SCGameConfigManager.Instance().NeedsConfigUpdate());
			SCGameConfigManager.Instance().ClearConfigCheck();
		}

		[Fact]
		public void AFailedConfigRequestLoadsTheFilesOnDisk()
		{
			// The main scene, as the start brings it up; its own start is not run here.
			new GameObject("SCMainScene").AddComponent<SCMainScene>().enabled = false;
			SCGameConfigManager.Instance().GameConfigRequestDidFail(null);
			Assert.True(SCGameConfigManager.Instance().IsGameConfigLoaded());
			Assert.Equal("Settings", CLocalizationManager.Instance().GetLocalizedStringForKey("SETTINGS", "missing"));
		}

		[Fact]
		public void EveryTextKeyTheCodeLooksUpHasARowInEachLanguage()
		{
			string root = AppContext.BaseDirectory;
			while(!Directory.Exists(Path.Combine(root, "src"))) root = Path.GetDirectoryName(root);
			Func<string, JsonArray> config = name => (JsonArray)JsonNode.Parse(File.ReadAllText(Path.Combine(root, "assets", "config", name + ".json")));
			string code = string.Join("\n", Directory.GetFiles(Path.Combine(root, "src"), "*.cs").Select(File.ReadAllText));
			// The code's upper-case literals less the native alert's buttons, a label's own text, the event config's
			// field names and the unset SDK keys; each applied text row's key; the items' names and descriptions.
			HashSet<string> keys = new HashSet<string>(Regex.Matches(code, "\"([A-Z][A-Z0-9_]*:?)\"").Select(m => m.Groups[1].Value));
			keys.ExceptWith(new[] { "EXIT", "SORTIR", "INSTANT", "CMNTY_EVNT_NAME", "CMNTY_EVNT_ABR_NAME" });
			keys.RemoveWhere(key => key.StartsWith("YOUR_"));
			JsonArray texts = config("text_data_iphone");
			keys.UnionWith(texts.Select(row => (string)row["text"]).Where(key => key != null));
			keys.UnionWith(config("virtual_items").SelectMany(row => new[] { (string)row["name"], (string)row["desc"] }).Where(key => key != null));
			foreach(string language in new[] { "language_en", "language_fr" })
			{
				HashSet<string> rows = new HashSet<string>(config(language).Select(row => (string)row["key"]));
				Assert.Empty(keys.Where(key => !rows.Contains(key)));
			}
			// Each text row that a screen applies is in the text data.
			HashSet<string> ids = new HashSet<string>(texts.Select(row => (string)row["id"]));
			Assert.Empty(Regex.Matches(code, "ApplyTextToTextComponent\\s*\\([^,]+,\\s*\"([^\"]+)\"").Select(m => m.Groups[1].Value).Where(id => !ids.Contains(id)));
		}

		[Fact]
		public void AMissingTextKeyGivesItsDefault()
		{
			Assert.Equal("Confirm Exit", CLocalizationManager.Instance().GetLocalizedStringForKey("NO_SUCH_KEY", "Confirm Exit"));
		}
	}
}
