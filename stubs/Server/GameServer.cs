// Stand-in for the game server: answers the game's messages in-process, from the request and from what the game posted before.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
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
	/// else in the temp folder. The config files it serves are those the app ships, in the app
	/// folder's assets/config.
	/// </summary>
	public static class GameServer
	{
		// The protocol's message numbers (the game's SC_MESSAGE_TYPE).
		public const int SCM_GAME_SETTINGS = 11;
		public const int SCM_CONFIG_CHECKSUM = 13;
		public const int SCM_INAPP_PURCHASE_REGISTER = 21;
		public const int SCM_DEVICE_MEM_CHECK = 61;
		public const int SCM_COMMUNITY_EVENT_CONTRIBUTE = 71;
		public const int SCM_CHEF_STORE_UPDATE = 81;
		public const int SCM_CHEF_STORE_FETCH = 83;
		public const int SCM_CHEF_STORE_PURCHASE = 85;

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
		const string kContributionsKey = "community_contributions";
		const string kStoresKey = "chef_stores";

		// The configs by their key in the protocol, and the files holding them (gzipped JSON). A
		// language's key is its code: language_fr.gz is "fr".
		static readonly Dictionary<string, string> kConfigFiles = new Dictionary<string, string> {
			{ "virtual_items", "virtual_items" }, { "terrain_plots", "terrain_plots" }, { "level_details", "level_data" },
			{ "tutorial_details", "tutorial_data" }, { "inapp_details", "inapp_data" }, { "variable_details", "config_variables" },
			{ "star_ratings", "star_ratings_data" }, { "collectible_details", "collectibles_data" }, { "traffic_details", "traffic_data" },
			{ "bot1_profile", "example1" }, { "bot_details", "bot_info" }, { "social_info", "social_info" },
			{ "gc_achievement_info", "gc_achievement_info" }, { "cuisine_dialogs", "cuisine_intro_conf" }, { "chef_store_info", "chef_store_info" },
			{ "order_now", "order_now_info" }, { "daily_login", "daily_login_info" }, { "fest_rwd", "fest_rwd_info" },
			{ "catering_order", "catering_order_info" }, { "notif_infs", "notif_infos" }, { "wine_counter_fill_info", "wine_ctr_info" },
			{ "shr_infs", "shr_infos" }, { "evnt_infs", "evnt_infos" }, { "chf_hat_infs", "ch_infos" },
			{ "watch_cfg_info", "watch_cfg_info" }, { "misc_infs", "misc_infos" }, { "ftn_ht", "ftn_infos" },
			{ "pl_pty_infs", "pp_infos" }, { "spl_evnt_goal", "spl_evnt_goal_infos" }, { "daily_challenge_goal", "daily_challenge_goal_infos" },
			{ "cal_evnt_info", "cal_evnt_infos" }, { "cte_is", "com_evt_infos" }, { "lodg_tip", "lodg_tip_info" },
			{ "text_details", "text_data_iphone" } };

		// The shipped config files found, listed on first use: nothing writes into the app's config folder during a run.
		static Dictionary<string, string> sConfigFiles = null;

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
			case SCM_CONFIG_CHECKSUM:
				data = SendChecksums();
				break;
			case SCM_GAME_SETTINGS:
				data = SendConfigs(inRequest);
				break;
			case SCM_DEVICE_MEM_CHECK:
				data = CheckDeviceMemory(inRequest);
				break;
			case SCM_INAPP_PURCHASE_REGISTER:
				data = RegisterPurchase(inRequest);
				break;
			case SCM_COMMUNITY_EVENT_CONTRIBUTE:
				data = Contribute(inRequest);
				break;
			case SCM_CHEF_STORE_UPDATE:
				SetStore(Field(inRequest, "player_id"), KeepSold(GetStore(Field(inRequest, "player_id")), inRequest.ContainsKey("chef_store") ? inRequest["chef_store"] as List<object> : null));
				data = new Dictionary<string, object> { { "status", STATUS_OK } };
				break;
			case SCM_CHEF_STORE_FETCH:
				data = new Dictionary<string, object> { { "status", STATUS_OK }, { "player_id", Field(inRequest, "player_id") }, { "chef_store", GetStore(Field(inRequest, "player_id")) } };
				break;
			case SCM_CHEF_STORE_PURCHASE:
				data = PurchaseFromStore(inRequest);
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
						&& Field(inRequest, "signature") == Signature(receipt)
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

		/// <summary>
		/// A receipt's signature: no private key exists here, so it is the purchase data's SHA-256 digest in base 64.
		/// The store stand-in signs with it and RegisterPurchase checks with it.
		/// </summary>
		internal static string Signature(string inPurchaseData)
		{
			return Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(inPurchaseData)));
		}

		/// <summary>
		/// Adds count to what player_id gave to the community event evt_id (kept as
		/// "event|player|count|name") and answers the player's sink_count, rank (1 for the most
		/// given, 0 before giving), name and the event's global_count.
		/// </summary>
		static Dictionary<string, object> Contribute(IDictionary<string, object> inRequest)
		{
			string eventId = Field(inRequest, "evt_id");
			string playerId = Field(inRequest, "player_id");
			int count;
			int.TryParse(Field(inRequest, "count"), out count);
			List<string> contributions = Registered(kContributionsKey);
			int index = contributions.FindIndex(entry => entry.StartsWith(eventId + "|" + playerId + "|"));
			int sinkCount = (index >= 0) ? int.Parse(contributions[index].Split('|')[2]) : 0;
			if(count > 0)
			{
				sinkCount += count;
				string entry = eventId + "|" + playerId + "|" + sinkCount + "|" + Field(inRequest, "name");
				if(index >= 0)
				{
					contributions[index] = entry;
				}
				else
				{
					contributions.Add(entry);
				}
				Save();
			}
			int globalCount = 0;
			int rank = (sinkCount > 0) ? 1 : 0;
			foreach(string entry in contributions)
			{
				string[] parts = entry.Split('|');
				if(parts[0] == eventId)
				{
					globalCount += int.Parse(parts[2]);
					rank += (sinkCount > 0 && int.Parse(parts[2]) > sinkCount) ? 1 : 0;
				}
			}
			return new Dictionary<string, object> { { "status", STATUS_OK }, { "player_id", playerId }, { "name", Field(inRequest, "name") },
				{ "sink_count", sinkCount }, { "rank", rank }, { "global_count", globalCount } };
		}

		/// <summary>
		/// The slot of owner_id's store (its "chef_store" rows) is bought by player_id when it is
		/// for sale (status 1): it becomes sold (status 2) to that buyer; anything else fails.
		/// </summary>
		static Dictionary<string, object> PurchaseFromStore(IDictionary<string, object> inRequest)
		{
			List<object> slots = GetStore(Field(inRequest, "owner_id"));
			int slot;
			int.TryParse(Field(inRequest, "slot"), out slot);
			Dictionary<string, object> row = (slot >= 0 && slot < slots.Count) ? slots[slot] as Dictionary<string, object> : null;
			bool valid = row != null && Field(row, "status") == "1";
			if(valid)
			{
				row["status"] = 2;
				row["buyer_id"] = Field(inRequest, "player_id");
				row["buyer_name"] = Field(inRequest, "name");
				SetStore(Field(inRequest, "owner_id"), slots);
			}
			return new Dictionary<string, object> { { "status", valid ? STATUS_OK : STATUS_FAILED }, { "slot", slot } };
		}

		/// <summary>
		/// A player's store rows as last posted; a bot's, never posted, are its "chef_store" in the
		/// bot config; anyone else's is empty.
		/// </summary>
		static List<object> GetStore(string inPlayerId)
		{
			string entry = Registered(kStoresKey).Find(aEntry => aEntry.StartsWith(inPlayerId + "|"));
			if(entry != null)
			{
				return (MiniJSON.Json.Deserialize(entry.Substring(inPlayerId.Length + 1)) as List<object>) ?? new List<object>();
			}
			string file;
			if(ConfigFiles().TryGetValue("bot_details", out file))
			{
				using(StreamReader reader = new StreamReader(new GZipStream(File.OpenRead(file), CompressionMode.Decompress)))
				{
					foreach(object bot in (MiniJSON.Json.Deserialize(reader.ReadToEnd()) as List<object>) ?? new List<object>())
					{
						Dictionary<string, object> row = bot as Dictionary<string, object>;
						if(row != null && Field(row, "id") == inPlayerId && row.ContainsKey("chef_store"))
						{
							return row["chef_store"] as List<object>;
						}
					}
				}
			}
			return new List<object>();
		}

		/// <summary>
		/// The owner's posted rows, save that a slot the server holds as sold stays sold, with its
		/// buyer, while the post holds the same sale (item and time); an emptied slot is taken.
		/// </summary>
		static List<object> KeepSold(List<object> inStored, List<object> inPosted)
		{
			List<object> slots = new List<object>(inPosted ?? new List<object>());
			for(int i = 0; i < slots.Count && i < inStored.Count; i++)
			{
				Dictionary<string, object> stored = inStored[i] as Dictionary<string, object>;
				Dictionary<string, object> posted = slots[i] as Dictionary<string, object>;
				if(stored != null && posted != null && Field(stored, "status") == "2" && Field(stored, "item") == Field(posted, "item") && Field(stored, "time") == Field(posted, "time"))
				{
					slots[i] = stored;
				}
			}
			return slots;
		}

		static void SetStore(string inPlayerId, object inSlots)
		{
			List<string> stores = Registered(kStoresKey);
			stores.RemoveAll(aEntry => aEntry.StartsWith(inPlayerId + "|"));
			stores.Add(inPlayerId + "|" + MiniJSON.Json.Serialize(inSlots ?? new List<object>()));
			Save();
		}

		/// <summary>
		/// checksum holds the MD5 digest (lower-case hex) of each config file the server has, by key.
		/// </summary>
		static Dictionary<string, object> SendChecksums()
		{
			Dictionary<string, object> checksums = new Dictionary<string, object>();
			foreach(KeyValuePair<string, string> config in ConfigFiles())
			{
				checksums[config.Key] = Convert.ToHexStringLower(MD5.HashData(File.ReadAllBytes(config.Value)));
			}
			return new Dictionary<string, object> { { "status", STATUS_OK }, { "checksum", checksums } };
		}

		/// <summary>
		/// game_config holds each config asked for in required_configs that the server has, as the
		/// base64 of its file; one it lacks is left out.
		/// </summary>
		static Dictionary<string, object> SendConfigs(IDictionary<string, object> inRequest)
		{
			object required;
			inRequest.TryGetValue("required_configs", out required);
			Dictionary<string, string> files = ConfigFiles();
			Dictionary<string, object> configs = new Dictionary<string, object>();
			foreach(object key in (required as System.Collections.IEnumerable) ?? new object[0])
			{
				string file;
				if(key is string && files.TryGetValue((string)key, out file))
				{
					configs[(string)key] = Convert.ToBase64String(File.ReadAllBytes(file));
				}
			}
			return new Dictionary<string, object> { { "status", STATUS_OK }, { "game_config", configs } };
		}

		/// <summary>
		/// The config files the server holds, by key.
		/// </summary>
		static Dictionary<string, string> ConfigFiles()
		{
			if(sConfigFiles != null)
			{
				return sConfigFiles;
			}
			string folder = Path.Combine(AppContext.BaseDirectory, "assets", "config");
			Dictionary<string, string> files = new Dictionary<string, string>();
			foreach(KeyValuePair<string, string> config in kConfigFiles)
			{
				if(File.Exists(Path.Combine(folder, config.Value + ".gz")))
				{
					files[config.Key] = Path.Combine(folder, config.Value + ".gz");
				}
			}
			foreach(string file in Directory.Exists(folder) ? Directory.GetFiles(folder, "language_*.gz") : new string[0])
			{
				files[Path.GetFileNameWithoutExtension(file).Substring("language_".Length)] = file;
			}
			sConfigFiles = files;
			return files;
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
