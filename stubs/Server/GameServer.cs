// Stand-in for the game server: answers the game's messages in-process, from the request and from what the game posted before.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace Server
{
	/// <summary>
	/// Takes a message type number and the request's fields and returns the reply: "message_type"
	/// (the reply's number, the request's plus one) and "message_data" with its "status". A message
	/// it has no answer for, or any message while unreachable, gets null, as a dead connection would.
	/// What it has registered persists in game_server.json in the UNITY_PERSISTENT_DATA_PATH folder,
	/// else in the temp folder.
	/// </summary>
	public static class GameServer
	{
		// The protocol's message numbers (the game's SC_MESSAGE_TYPE).
		public const int SCM_INAPP_PURCHASE_REGISTER = 21;
		public const int SCM_DEVICE_MEM_CHECK = 61;

		// The protocol's status values (the game's eCHEF_ENUM), and a registered purchase's status.
		public const int STATUS_OK = 1;
		public const int STATUS_FAILED = 2;
		public const int STATUS_PURCHASE_REGISTERED = 301;

		/// <summary>
		/// False makes every message go unanswered (the host's --offline).
		/// </summary>
		public static bool Reachable = true;

		const string kDevicesKey = "device_memory_signatures";
		const string kPurchasesKey = "purchase_tokens";

		static Dictionary<string, List<string>> sState = null;

		public static Dictionary<string, object> Post(int inMessageType, IDictionary<string, object> inRequest)
		{
			if(!Reachable || inRequest == null)
			{
				return null;
			}
			Dictionary<string, object> data;
			switch(inMessageType)
			{
			case SCM_DEVICE_MEM_CHECK:
				data = CheckDeviceMemory(inRequest);
				break;
			case SCM_INAPP_PURCHASE_REGISTER:
				data = RegisterPurchase(inRequest);
				break;
			default:
				return null;
			}
			return new Dictionary<string, object> { { "message_type", inMessageType + 1 }, { "message_data", data } };
		}

		/// <summary>
		/// is_synched is true when an earlier launch already registered this memory signature (video
		/// memory, system memory, processor count); a new signature is registered and answered false.
		/// </summary>
		static Dictionary<string, object> CheckDeviceMemory(IDictionary<string, object> inRequest)
		{
			string signature = Field(inRequest, "vram") + "/" + Field(inRequest, "ram") + "/" + Field(inRequest, "ncpu");
			List<string> devices = Registered(kDevicesKey);
			bool isSynched = devices.Contains(signature);
			if(!isSynched)
			{
				devices.Add(signature);
				Save();
			}
			return new Dictionary<string, object> { { "status", STATUS_OK }, { "is_synched", isSynched } };
		}

		/// <summary>
		/// A receipt is registered when it is Google Play purchase data for the product named, bought
		/// (purchaseState 0), signed (the signature is the data's SHA-256 digest) and not registered
		/// before; anything else fails.
		/// </summary>
		static Dictionary<string, object> RegisterPurchase(IDictionary<string, object> inRequest)
		{
			string receipt = Field(inRequest, "receipt");
			string productId = Field(inRequest, "productID");
			string token = null;
			bool valid = false;
			try
			{
				using(JsonDocument document = JsonDocument.Parse(receipt))
				{
					JsonElement root = document.RootElement;
					JsonElement element;
					valid = root.TryGetProperty("productId", out element) && element.GetString() == productId
						&& (!root.TryGetProperty("purchaseState", out element) || element.GetInt32() == 0)
						&& root.TryGetProperty("purchaseToken", out element) && !string.IsNullOrEmpty(token = element.GetString())
						&& Field(inRequest, "signature") == Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(receipt)))
						&& !Registered(kPurchasesKey).Contains(token);
				}
			}
			catch(Exception e) when (e is JsonException || e is InvalidOperationException || e is FormatException)
			{
				valid = false;
			}
			if(valid)
			{
				Registered(kPurchasesKey).Add(token);
				Save();
			}
			return new Dictionary<string, object> { { "status", valid ? STATUS_PURCHASE_REGISTERED : STATUS_FAILED }, { "productID", productId } };
		}

		static string Field(IDictionary<string, object> inRequest, string inKey)
		{
			object value;
			return (inRequest.TryGetValue(inKey, out value) && value != null) ? Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) : string.Empty;
		}

		static List<string> Registered(string inKey)
		{
			if(sState == null)
			{
				sState = File.Exists(StatePath()) ? JsonSerializer.Deserialize<Dictionary<string, List<string>>>(File.ReadAllText(StatePath())) : null;
				sState = sState ?? new Dictionary<string, List<string>>();
			}
			if(!sState.ContainsKey(inKey))
			{
				sState[inKey] = new List<string>();
			}
			return sState[inKey];
		}

		static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(StatePath()));
			File.WriteAllText(StatePath(), JsonSerializer.Serialize(sState));
		}

		static string StatePath()
		{
			string folder = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
			return Path.Combine(string.IsNullOrEmpty(folder) ? Path.GetTempPath() : folder, "game_server.json");
		}
	}
}
