using System;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// The games-service sign-in (the active Social platform) and the player's id on it, kept for
	/// later starts.
	/// </summary>
	public partial class SCGameCenterManager
	{
		private const string kGameCenterIDKey = "game_center_id";

		private static readonly SCGameCenterManager instance = new SCGameCenterManager();

		public static SCGameCenterManager Instance
		{
			get { return instance; }
		}

		public bool Authenticated
		{
			get { return Social.Active != null && Social.localUser.authenticated; }
		}

		/// <summary>
		/// Signs the player in; on success the player's id is stored before inCallback hears it.
		/// </summary>
		public void Authenticate(Action<bool> inCallback)
		{
			Social.localUser.Authenticate(delegate(bool inSuccess)
			{
				if(inSuccess)
				{
					SetGameCenterID(Social.localUser.id);
				}
				inCallback(inSuccess);
			});
		}

		/// <summary>
		/// The games service's own view of the player's achievements.
		/// </summary>
		public void ShowAchievementsUI()
		{
			Social.ShowAchievementsUI();
		}

		public void SetGameCenterID(string inID)
		{
			PlayerPrefs.SetString(kGameCenterIDKey, inID);
			DebugLog.Log("Games service id: " + inID);
		}
	}
}
