/*
 * Launches the game through HostSession as a fresh player and checks the storage permission flow
 * on newer and older Android API levels. Each test reads the printed alerts, the stored prefs and
 * the server file written into the save folder.
 */
using System.IO;
using Xunit;

namespace Tests
{
	/// <summary>J1: the start, run from the host as a new player would.</summary>
	public class StartTests
	{
		[Fact]
		public void FirstLaunchAsksForStorageThenStartsAndSyncsTheDevice()
		{
			using(HostSession host = new HostSession())
			{
				// The first show brings up the storage alert; OK grants access, and the game then
				// writes the device data to game_server.json.
				string output = host.Run("show;tap EtceteraAndroidManager.alertButtonClicked OK;show");
				Assert.Contains("alert:  | To save and recover your game progress", output);
				Assert.Contains("\"eWRITE_EXTERNAL_STORAGE\"", host.Prefs());
				Assert.Contains("device_memory_signatures", File.ReadAllText(Path.Combine(host.SaveFolder, "game_server.json")));

				// Second launch: the grant is stored, so no alert; the server now knows the device.
				output = host.Run("show");
				Assert.DoesNotContain("alert:", output);
				Assert.Contains("\"game_id\"", host.Prefs());
			}
		}

		[Fact]
		public void DeniedPermissionShowsTheSettingsAlertWhoseButtonsQuit()
		{
			using(HostSession host = new HostSession())
			{
				// With the permission denied, the SETTINGS button opens the app's package page and
				// then quits.
				string output = host.Run("tap EtceteraAndroidManager.alertButtonClicked OK;show;tap EtceteraAndroidManager.alertButtonClicked SETTINGS", "--permission denied");
				Assert.Contains("without file access permission", output);
				Assert.Contains("[open] package:", output);
				Assert.Contains("[quit]", output);

				// When asking again is blocked, the alert comes up in French, and its button quits
				// without opening any page.
				output = host.Run("tap EtceteraAndroidManager.alertButtonClicked OK;show;tap EtceteraAndroidManager.alertButtonClicked SORTIR", "--permission deniedDontAskAgain --language French");
				Assert.Contains("La sauvegarde de la partie", output);
				Assert.DoesNotContain("[open]", output);
				Assert.Contains("[quit]", output);
			}
		}

		[Fact]
		public void OldAndroidStartsWithoutAsking()
		{
			using(HostSession host = new HostSession())
			{
				// API 22 has no runtime request, yet the server file is still written.
				string output = host.Run("show", "--api 22");
				Assert.DoesNotContain("alert:", output);
				Assert.True(File.Exists(Path.Combine(host.SaveFolder, "game_server.json")));
			}
		}
	}
}
