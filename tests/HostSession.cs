using System;
using System.Diagnostics;
using System.IO;

namespace Tests
{
	/// <summary>Runs the program from its start as a player would: its own process, a save folder, typed commands.</summary>
	public sealed class HostSession : IDisposable
	{
		public readonly string SaveFolder = Directory.CreateTempSubdirectory("host-test").FullName;

		public string Run(string inCommands, string inOptions = "")
		{
			ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Host.dll") + "\" " + inOptions);
			info.RedirectStandardInput = true;
			info.RedirectStandardOutput = true;
			info.RedirectStandardError = true;
			info.Environment["UNITY_PERSISTENT_DATA_PATH"] = SaveFolder;
			using(Process process = Process.Start(info))
			{
				process.ErrorDataReceived += (sender, e) => { };
				process.BeginErrorReadLine();
				process.StandardInput.Write(inCommands.Replace(";", "\n") + "\nquit\n");
				process.StandardInput.Close();
				string output = process.StandardOutput.ReadToEnd();
				if(!process.WaitForExit(120000))
				{
					process.Kill();
				}
				return output;
			}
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
