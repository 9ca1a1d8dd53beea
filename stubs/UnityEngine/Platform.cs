// Stand-in for the Unity engine: Application, SystemInfo, Screen, Time, Debug and PlayerPrefs of an Android device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, Android = 11 }

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
		Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
		Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish,
		Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
	}

	public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }

	public class Application
	{
		public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);

		/// <summary>
		/// Always Android in this stub; Unity reports the platform the player actually runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		/// <summary>The device language; the host sets it from its start options.</summary>
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		/// <summary>The network state; the host sets it from its start options.</summary>
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string version { get { return "1.0"; } }
		public static string identifier { get { return "com.standin.game"; } }

		/// <summary>The save folder: UNITY_PERSISTENT_DATA_PATH, else a folder under the user's local application data.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				if(string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "unity-standin", identifier);
				Directory.CreateDirectory(path);
				return path;
			}
		}
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

		/// <summary>Sends OnApplicationQuit to every live script, then asks the host to stop.</summary>
		public static void Quit()
		{
			// Unlike Unity, this does not end the process: it sets a flag for the host to stop,
			// and a second call does nothing.
			if(EngineLoop.QuitRequested) return;
			EngineLoop.SendToAll("OnApplicationQuit");
			EngineLoop.QuitRequested = true;
		}

		/// <summary>
		/// This stub only prints the URL to standard output; Unity hands it to the device to open.
		/// </summary>
		public static void OpenURL(string url) { Console.Out.WriteLine("[open] " + url); Console.Out.Flush(); }

		/// <summary>Answers on the next frame with an ID derived from the device's ID.</summary>
		public static bool RequestAdvertisingIdentifierAsync(AdvertisingIdentifierCallback delegateMethod)
		{
			// Unlike Unity, which asks the device's advertising service, this stub makes a fixed
			// ID from the device ID and always reports tracking enabled with no error.
			string id = new Guid(MD5.HashData(Encoding.UTF8.GetBytes("ad:" + SystemInfo.deviceUniqueIdentifier))).ToString();
			EngineLoop.RunNextFrame(() => delegateMethod(id, true, string.Empty));
			return true;
		}
	}

	public sealed class SystemInfo
	{
		static string s_DeviceId;
		/// <summary>The Android version string; the host sets the API level from its start options.</summary>
		public static string operatingSystem { get; set; } = "Android OS 9 / API-28 (PI/standin)";
		/// <summary>
		/// A fixed value in this stub; Unity reports the device's graphics memory.
		/// </summary>
		public static int graphicsMemorySize { get { return 1024; } }
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		/// <summary>A stable hash of /etc/machine-id, or of the machine name.</summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				if(s_DeviceId == null)
				{
					string seed = Environment.MachineName;
					try { if(File.Exists("/etc/machine-id")) seed = File.ReadAllText("/etc/machine-id").Trim(); } catch(IOException) { }
					s_DeviceId = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(seed))).ToLowerInvariant();
				}
				return s_DeviceId;
			}
		}
	}

	public sealed class Screen
	{
		/// <summary>
		/// A fixed 1280 by 720 screen at 320 dpi in this stub; Unity reports the device's display.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static float dpi { get { return 320f; } }
	}

	/// <summary>The engine clock; it moves only when the host runs frames.</summary>
	public sealed class Time
	{
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	/// <summary>The engine log, written to standard error.</summary>
	public sealed class Debug
	{
		static void Write(string level, object message)
		{
			Console.Error.WriteLine(level + (message == null ? "Null" : message.ToString()));
		}
		public static void Log(object message) { Write("", message); }
		public static void LogError(object message) { Write("Error: ", message); }
	}

	/// <summary>Saved settings: one JSON file in Application.persistentDataPath, written on every change.</summary>
	public sealed class PlayerPrefs
	{
		const string kFileName = "playerprefs.json";
		static Dictionary<string, JsonNode> s_Values;
		static string s_LoadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, kFileName); } }

		static Dictionary<string, JsonNode> Values
		{
			get
			{
				string path = FilePath;
				if(s_Values == null || s_LoadedFrom != path)
				{
					s_Values = new Dictionary<string, JsonNode>();
					s_LoadedFrom = path;
					if(File.Exists(path))
					{
						JsonObject root = JsonNode.Parse(File.ReadAllText(path)) as JsonObject;
						if(root != null)
							foreach(KeyValuePair<string, JsonNode> kv in root) s_Values[kv.Key] = kv.Value == null ? null : kv.Value.DeepClone();
					}
				}
				return s_Values;
			}
		}

		static void Set(string key, JsonNode typedValue)
		{
			Values[key] = typedValue;
			Save();
		}
		static JsonNode Get(string key, string type)
		{
			JsonNode node;
			if(key == null || !Values.TryGetValue(key, out node) || node == null) return null;
			JsonObject o = node as JsonObject;
			return o != null && o.ContainsKey(type) ? o[type] : null;
		}

		public static void SetInt(string key, int value) { Set(key, new JsonObject { ["int"] = value }); }
		public static void SetString(string key, string value) { Set(key, new JsonObject { ["string"] = value ?? "" }); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { JsonNode n = Get(key, "int"); return n == null ? defaultValue : n.GetValue<int>(); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { JsonNode n = Get(key, "string"); return n == null ? defaultValue : n.GetValue<string>(); }
		public static bool HasKey(string key) { return key != null && Values.ContainsKey(key); }
		public static void DeleteKey(string key) { if(key != null && Values.Remove(key)) Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		public static void Save()
		{
			JsonObject root = new JsonObject();
			foreach(KeyValuePair<string, JsonNode> kv in Values) root[kv.Key] = kv.Value == null ? null : kv.Value.DeepClone();
			string path = FilePath;
			string tmp = path + ".tmp";
			File.WriteAllText(tmp, root.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
			File.Move(tmp, path, true);
		}
	}
}
