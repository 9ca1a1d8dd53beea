// Stand-in for Google Play Games for Unity: activation of the Play Games platform, the player's sign-in, the steps of incremental achievements and the achievements view (logged).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public partial class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform sInstance = null;

		readonly PlayGamesLocalUser mLocalUser = new PlayGamesLocalUser();

		readonly Dictionary<string, int> mAchievementSteps = new Dictionary<string, int>();

		/// <summary>Makes Play Games the active Social platform.</summary>
		public static PlayGamesPlatform Activate()
		{
			if(sInstance == null)
			{
				sInstance = new PlayGamesPlatform();
				Social.Active = sInstance;
				Debug.Log("PlayGamesPlatform: activated");
			}
			return sInstance;
		}

		public ILocalUser localUser
		{
			get { return mLocalUser; }
		}

		/// <summary>Play Games' own achievements screen over the game; here it is logged.</summary>
		public void ShowAchievementsUI()
		{
			Debug.Log("PlayGamesPlatform: showing achievements of " + mLocalUser.id);
		}

		/// <summary>Adds steps to an incremental achievement of the signed-in player.</summary>
		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
		{
			int total;
			mAchievementSteps.TryGetValue(achievementID, out total);
			mAchievementSteps[achievementID] = total + steps;
			Debug.Log("PlayGamesPlatform: achievement " + achievementID + " at " + (total + steps) + " steps");
			if(callback != null)
			{
				callback(true);
			}
		}

		public void SignOut()
		{
			mLocalUser.mAuthenticated = false;
			Debug.Log("PlayGamesPlatform: signed out");
		}
	}

	/// <summary>The device's player: signed out until the game asks, then signed in as the local player.</summary>
	public class PlayGamesLocalUser : ILocalUser
	{
		internal bool mAuthenticated = false;

		public bool authenticated
		{
			get { return mAuthenticated; }
		}

		public string userName
		{
			get { return mAuthenticated ? "Player" : string.Empty; }
		}

		public string id
		{
			get { return mAuthenticated ? "local_player" : string.Empty; }
		}

		public void Authenticate(Action<bool> callback)
		{
			mAuthenticated = true;
			Debug.Log("PlayGamesPlatform: signed in as " + id);
			if(callback != null)
			{
				callback(true);
			}
		}
	}
}
