namespace StarChef
{
	/// <summary>
	/// The game's music and sound effects. Music plays while the profile allows it; effects play
	/// while sound is allowed and not muted. Nothing is heard here: what plays is logged.
	/// </summary>
	public static partial class SCAudioManager
	{
		private static string sMusicName = string.Empty;
		private static bool sIsMuted = false;

		/// <summary>
		/// Sounds playing over and over until stopped.
		/// </summary>
		private static System.Collections.Generic.List<string> sRepeatingSounds = new System.Collections.Generic.List<string>();

		public static void SC_PLAY_SFX_REPEAT(string inSoundName)
		{
			if(!sRepeatingSounds.Contains(inSoundName))
			{
				sRepeatingSounds.Add(inSoundName);
			}
			SC_PLAY_SFX(inSoundName);
		}

		public static void SC_STOP_SFX_REPEAT(string inSoundName)
		{
			if(sRepeatingSounds.Remove(inSoundName))
			{
				DebugLog.Log("Sound stopped: " + inSoundName);
			}
		}

		public static void SC_PLAY_SFX(string inSoundName)
		{
			if(!sIsMuted && SCDeviceProfileManager.Instance.GetCanPlaySound())
			{
				DebugLog.Log("Sound: " + inSoundName);
			}
		}

		public static void SC_PLAY_MUSIC(string inMusicName)
		{
			if(SCDeviceProfileManager.Instance.GetCanPlayMusic())
			{
				sMusicName = inMusicName;
				DebugLog.Log("Music playing: " + sMusicName);
			}
		}

		public static void SC_STOP_MUSIC()
		{
			DebugLog.Log("Music stopped: " + sMusicName);
			sMusicName = string.Empty;
		}

		public static void MuteAllSounds()
		{
			sIsMuted = true;
		}

		public static void UnMuteAllSounds()
		{
			sIsMuted = false;
		}
	}
}
