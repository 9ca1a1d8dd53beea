/*
 * Drives the game through HostSession scripts of taps, key presses and show dumps, then checks the
 * printed output, the log and the stored prefs. Each Run takes a semicolon-separated command
 * string plus launch options, and every run here passes "--api 22", one also offline. All three
 * tests open settings through the shared kOpenSettings prefix, so their later steps assume the
 * settings dialog is on top.
 */
using Xunit;

namespace Tests
{
	/// <summary>J2 config and HUD, J3 back key, J4 settings: from the host's start.</summary>
	public class ShellTests
	{
		/// <summary>
		/// Taps the settings button and dumps the screen, leaving the settings dialog as the top
		/// dialog.
		/// </summary>
		const string kOpenSettings = "tap SCUserInterfaceScene.OnSettingsButtonTapped;show";

		[Fact]
		public void ConfigLoadsAndTheHudComesUpOnlineAndOffline()
		{
			using(HostSession host = new HostSession())
			{
				// Both passes use the same host, so the offline pass starts from whatever the
				// online pass saved.
				foreach(string options in new[] { "--api 22", "--api 22 --offline" })
				{
					string output = host.Run(kOpenSettings, options);
					Assert.Contains("Loading stage eSCGameLoadingStageCompleted", host.Log);
					Assert.DoesNotContain("Loading failed", output);
					// The English texts come from the loaded language file.
					Assert.Contains("SettingsScene(Clone)/mHeaderText: Settings", output);
				}
			}
		}

		[Fact]
		public void BackKeyClosesTheTopDialogThenOffersToExit()
		{
			using(HostSession host = new HostSession())
			{
				string output = host.Run(kOpenSettings + ";key Escape;show;key Escape;show;tap EtceteraAndroidManager.alertButtonClicked OK", "--api 22");
				// Only the text after the first Escape is checked, since the show before it still
				// lists the settings header.
				int closed = output.IndexOf("> key Escape");
				Assert.DoesNotContain("mHeaderText: Settings", output.Substring(closed));
				Assert.Contains("alert: Confirm Exit | Do you want to quit the game? | [OK] [Cancel]", output);
				// Tapping OK on the exit alert ends the run, so the quit marker must be the very
				// last output.
				Assert.EndsWith("[quit]\n", output);
			}
		}

		[Fact]
		public void SettingsToggleSignInAdvancedAndAboutPersist()
		{
			using(HostSession host = new HostSession())
			{
				string output = host.Run(kOpenSettings
					+ ";tap Toggle@mMusicToggle.set_isOn false;tap SettingsScene.OnMusicToggleValueChanged mMusicToggle"
					+ ";tap Toggle@mSoundToggle.set_isOn false;tap SettingsScene.OnSoundToggleValueChanged mSoundToggle"
					+ ";tap SettingsScene.OnAmbienceButtonClick;tap SettingsScene.OnCloudBackUpButtonClick;show"
					+ ";tap SettingsScene.OnAdvancedSettingsButtonClick;tap \"Button@Show hints.Press\";tap \"Button@Tap twice to confirm spending cash.Press\""
					+ ";tap AdvancedSettingScene.OnClickCloseBtn;tap SettingsScene.OnAboutButtonClick;show;tap AboutScene.OnClickPolicyBtn", "--api 22");
				// Music reads On in the dump from kOpenSettings and Off in the later one, after
				// the toggle is set false and its handler runs; both are needed to prove the label
				// changed.
				Assert.Contains("mMusticStateText: On", output);
				Assert.Contains("mMusticStateText: Off", output);
				Assert.Contains("mSoundStateText: Off", output);
				Assert.Contains("mAmbienceStateText: Log Out", output);
				Assert.Contains("mCloudBackUpText: Log Out", output);
				Assert.Contains("m_VersionText: Version 1.0", output);
				Assert.Contains("m_MusicByText: Music by", output);
				Assert.Contains("[open] https://", output);
				// Each of the two advanced-settings buttons turns its flag off, stored as an int
				// of 0.
				string prefs = host.Prefs();
				Assert.Matches("\"double_tap_requirement\": \\{\\s*\"int\": 0", prefs);
				Assert.Matches("\"hint_system_enabled\": \\{\\s*\"int\": 0", prefs);

				// A second Run on the same host reads the saved state back, so music and sound
				// must still be off.
				output = host.Run(kOpenSettings, "--api 22");
				Assert.Contains("mMusticStateText: Off", output);
				Assert.Contains("mSoundStateText: Off", output);
			}
		}
	}
}
