using System;
using System.Diagnostics;
using System.IO;

namespace Tests
{
	/// <summary>Runs the program from its start as a player would: its own process, a save folder, typed commands.</summary>
	public sealed class HostSession : IDisposable
	{
		public readonly string SaveFolder = Directory.CreateTempSubdirectory("host-test").FullName;

		/// <summary>What the game logged (standard error) in the last run.</summary>
		public string Log = string.Empty;

		public string Run(string inCommands, string inOptions = "")
		{
			ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Host.dll") + "\" " + inOptions);
			info.RedirectStandardInput = true;
			info.RedirectStandardOutput = true;
			info.RedirectStandardError = true;
			info.Environment["UNITY_PERSISTENT_DATA_PATH"] = SaveFolder;
			using(Process process = Process.Start(info))
			{
				System.Text.StringBuilder log = new System.Text.StringBuilder();
				process.ErrorDataReceived += (sender, e) => { lock(log) { log.AppendLine(e.Data); } };
				process.BeginErrorReadLine();
				process.StandardInput.Write(inCommands.Replace(";", "\n") + "\nquit\n");
				process.StandardInput.Close();
				string output = process.StandardOutput.ReadToEnd();
				if(!process.WaitForExit(120000))
				{
					process.Kill();
				}
				process.WaitForExit();
				Log = log.ToString();
				return output;
			}
		}

		/// <summary>
		/// The player's saved state before the start, as a JSON object; with inCalendar, the daily calendar's saved state too.
		/// </summary>
		public void Save(string inState, string inCalendar = null)
		{
			File.WriteAllText(Path.Combine(SaveFolder, "playerprefs.json"), "{\"user_state\": {\"string\": \"" + inState.Replace("\"", "\\\"")
				+ (inCalendar == null ? "" : "\"}, \"daily_calendar\": {\"string\": \"" + inCalendar.Replace("\"", "\\\"")) + "\"}}");
		}

		/// <summary>
		/// The game started in this process, as the host starts it, once for all the tests; each later call
		/// begins a frame on.
		/// </summary>
		public static StarChef.SCUserInterfaceScene StartInProcess()
		{
			if(StarChef.SCUserInterfaceManager.Instance().GetUserInterfaceScene() == null)
			{
				Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory("in-process").FullName);
				UnityEngine.SystemInfo.operatingSystem = "Android OS 5.1 / API-22 (standin)";
				new UnityEngine.GameObject("Initializer").AddComponent<Initializer>();
				Frames(60);
			}
			else
			{
				// What the last test closed is destroyed at the end of a frame; one frame clears it.
				Frames(1);
			}
			return StarChef.SCUserInterfaceManager.Instance().GetUserInterfaceScene();
		}

		/// <summary>
		/// inCount frames of the in-process game, a thirtieth of a second each.
		/// </summary>
		public static void Frames(int inCount)
		{
			for(int i = 0; i < inCount; i++) UnityEngine.EngineLoop.Step(1f / 30f);
		}

		public string Prefs()
		{
			string path = Path.Combine(SaveFolder, "playerprefs.json");
			return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
		}

		public void Dispose()
		{
			Directory.Delete(SaveFolder, true);
		}
	}
}
