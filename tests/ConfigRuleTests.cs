using System.Collections.Generic;
using StarChef;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The rules J2 rests on: the digest check, the fall-back to the files, a missing text.</summary>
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
		public void AMissingTextKeyGivesItsDefault()
		{
			Assert.Equal("Confirm Exit", CLocalizationManager.Instance().GetLocalizedStringForKey("NO_SUCH_KEY", "Confirm Exit"));
		}
	}
}
