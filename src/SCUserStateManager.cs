using System.Collections.Generic;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Keeps the player's state (SCUserDetailsManager) as one JSON text under one PlayerPrefs key.
	/// </summary>
	public partial class SCUserStateManager
	{
		private const string kUserStateKey = "user_state";

		private static readonly SCUserStateManager instance = new SCUserStateManager();

		public static SCUserStateManager Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Stores the state in the prefs; inSaveNow also writes the prefs to disk at once.
		/// </summary>
		public void SaveUserStateForPlayer(bool inSaveNow)
		{
			PlayerPrefs.SetString(kUserStateKey, MiniJSON.Json.Serialize(SCUserDetailsManager.Instance.GetUserStateJson()));
			if (inSaveNow)
			{
				PlayerPrefs.Save();
			}
		}

		/// <summary>
		/// As SaveUserStateForPlayer(inSaveNow); inSyncWithServer asks for the state to reach the
		/// server too, which this game's server protocol has no message for, so it stays local.
		/// </summary>
		public void SaveUserStateForPlayer(bool inSaveNow, bool inSyncWithServer)
		{
			SaveUserStateForPlayer(inSaveNow);
		}

		public void DoImmediateSave()
		{
			SaveUserStateForPlayer(true);
		}

		/// <summary>
		/// The saved state, or null when nothing was saved yet.
		/// </summary>
		public Dictionary<string, object> LoadUserStateForPlayer()
		{
			return MiniJSON.Json.Deserialize(PlayerPrefs.GetString(kUserStateKey, string.Empty)) as Dictionary<string, object>;
		}

		// Where the visit to another restaurant started, and whose it is.
		private SCFriendVisitSource mVisitSource;
		private string mFriendName = string.Empty;

		public void SetVisitSource(SCFriendVisitSource inSource)
		{
			mVisitSource = inSource;
		}

		public void SetFriendName(string inName)
		{
			mFriendName = inName;
		}
	}
}
