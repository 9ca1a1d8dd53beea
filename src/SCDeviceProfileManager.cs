using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// This device's sound settings, kept in the saved preferences; music and sound are on until
	/// the player turns them off.
	/// </summary>
	public partial class SCDeviceProfileManager
	{
		private const string kCanPlayMusicKey = "can_play_music";
		private const string kCanPlaySoundKey = "can_play_sound";

		private static readonly SCDeviceProfileManager instance = new SCDeviceProfileManager();

		public static SCDeviceProfileManager Instance
		{
			get { return instance; }
		}

		public bool GetCanPlayMusic()
		{
			return PlayerPrefs.GetInt(kCanPlayMusicKey, 1) == 1;
		}

		public void SetCanPlayMusic(bool inCanPlay)
		{
			PlayerPrefs.SetInt(kCanPlayMusicKey, inCanPlay ? 1 : 0);
		}

		public bool GetCanPlaySound()
		{
			return PlayerPrefs.GetInt(kCanPlaySoundKey, 1) == 1;
		}

		public void SetCanPlaySound(bool inCanPlay)
		{
			PlayerPrefs.SetInt(kCanPlaySoundKey, inCanPlay ? 1 : 0);
		}
	}
}
