/*
 * Checks the initializer's replies to the device check without running its start. Each test makes
 * a fresh disabled initializer with cleared prefs and an unsynced id. It then feeds the
 * initializer a failure or a built reply and reads game_id and the synced flag. The assembly
 * attribute here runs every test in the assembly one at a time, so tests that share the in-process
 * game and its singletons never run together.
 */
using System;
using System.Collections.Generic;
using System.IO;
using StarChef;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>The branches J1 rests on: the device check's resend and how its reply sets game_id.</summary>
	public class InitializerRuleTests
	{
		/// <summary>
		/// Points the persistent data path at a fresh temporary folder before any test in this
		/// class touches prefs.
		/// </summary>
		static InitializerRuleTests()
		{
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory("rules").FullName);
		}

		static Initializer NewInitializer()
		{
			// Clears what an earlier test stored and resets the shared synced flag and server
			// reachability.
			PlayerPrefs.DeleteAll();
			SCUIDManager.Instance.IsIDSynced = false;
			Server.GameServer.Reachable = true;
			Initializer initializer = new GameObject("Initializer").AddComponent<Initializer>();
			// Only the handlers are under test, not the start.
			initializer.enabled = false;
			return initializer;
		}

		static Dictionary<string, object> Reply(eCHEF_ENUM inStatus, bool? inSynched)
		{
			// Builds the reply shape the handler reads: a message type plus message data with a
			// status and, only when given, is_synched.
			Dictionary<string, object> data = new Dictionary<string, object> { { "status", (int)inStatus } };
			// A null inSynched leaves the key out, the case the last test covers.
			if(inSynched.HasValue)
			{
				data.Add("is_synched", inSynched.Value);
			}
			return new Dictionary<string, object> { { "message_type", (int)SC_MESSAGE_TYPE.SCR_DEVICE_MEM_CHECK }, { "message_data", data } };
		}

		// The advertising ID once the device has answered, else the Android ID.
		static string DeviceId()
		{
			string id = SCUtilities.GetAndroidADID();
			return string.IsNullOrEmpty(id) ? SystemInfo.deviceUniqueIdentifier : id;
		}

		[Fact]
		public void OneFailureResendsAndTheSecondMarksTheIdSynced()
		{
			Initializer initializer = NewInitializer();
			// With the server unreachable, both the first request and its resend fail.
			Server.GameServer.Reachable = false;
			initializer.ServerRequestDidFail(null);
			Assert.False(SCUIDManager.Instance.IsIDSynced);
			// The resend goes out on the next frame and fails too.
			EngineLoop.Step(0.1f);
			// After the second failure the id counts as synced even though no game_id was stored.
			Assert.True(SCUIDManager.Instance.IsIDSynced);
			Assert.False(PlayerPrefs.HasKey("game_id"));
		}

		[Fact]
		public void SynchedTrueStoresTheDeviceId()
		{
			Initializer initializer = NewInitializer();
			PlayerPrefs.SetString("game_id", "old");
			// The stored "old" id is replaced by the device id.
			initializer.ServerRequestDidComplete(Reply(eCHEF_ENUM.STATUS_OK, true));
			Assert.Equal(DeviceId(), PlayerPrefs.GetString("game_id"));
			Assert.True(SCUIDManager.Instance.IsIDSynced);
		}

		[Fact]
		public void SynchedFalseKeepsTheStoredId()
		{
			Initializer initializer = NewInitializer();
			PlayerPrefs.SetString("game_id", "old");
			// A failed status with is_synched false leaves the stored id in place but still marks
			// it synced.
			initializer.ServerRequestDidComplete(Reply(eCHEF_ENUM.STATUS_FAILED, false));
			Assert.Equal("old", PlayerPrefs.GetString("game_id"));
			Assert.True(SCUIDManager.Instance.IsIDSynced);
		}

		[Fact]
		public void NoSyncAnswerKeepsAStoredIdAndMakesOneWhenNoneIsStored()
		{
			Initializer initializer = NewInitializer();
			PlayerPrefs.SetString("game_id", "old");
			initializer.ServerRequestDidComplete(Reply(eCHEF_ENUM.STATUS_OK, null));
			Assert.Equal("old", PlayerPrefs.GetString("game_id"));

			// With no stored id, the same reply writes the device id.
			PlayerPrefs.DeleteKey("game_id");
			initializer.ServerRequestDidComplete(Reply(eCHEF_ENUM.STATUS_OK, null));
			Assert.Equal(DeviceId(), PlayerPrefs.GetString("game_id"));
		}
	}
}
