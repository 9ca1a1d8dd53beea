// Stand-in for the Unity engine: the Social API (the active games-service platform, its local player and its achievements view).
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string id { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		void ShowAchievementsUI();
		ILocalUser localUser { get; }
	}
}

namespace UnityEngine
{
	/// <summary>The games service the game talks to; a platform's Activate makes it the active one.</summary>
	public static class Social
	{
		public static ISocialPlatform Active { get; set; }

		public static void ShowAchievementsUI()
		{
			Active.ShowAchievementsUI();
		}

		public static ILocalUser localUser
		{
			get { return Active.localUser; }
		}
	}
}
