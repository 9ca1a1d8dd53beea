// Stand-in for Google Play Games for Unity: activation of the Play Games platform.
using UnityEngine;

namespace GooglePlayGames
{
	public partial class PlayGamesPlatform
	{
		static PlayGamesPlatform sInstance = null;

		public static PlayGamesPlatform Instance
		{
			get
			{
				if(sInstance == null)
				{
					sInstance = new PlayGamesPlatform();
				}
				return sInstance;
			}
		}

		public static bool IsActivated = false;

		public static PlayGamesPlatform Activate()
		{
			if(!IsActivated)
			{
				IsActivated = true;
				Debug.Log("PlayGamesPlatform: activated");
			}
			return Instance;
		}
	}
}
