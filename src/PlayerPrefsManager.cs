using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// The player's gameplay preferences, kept in the saved preferences: a second tap confirms cash
	/// spends, and hints are shown; both are on until the player turns them off.
	/// </summary>
	public partial class PlayerPrefsManager
	{
		private const string kDoubleTapRequirementKey = "double_tap_requirement";
		private const string kHintSystemEnabledKey = "hint_system_enabled";

		private static PlayerPrefsManager sInstance = null;

		public static PlayerPrefsManager Instance()
		{
			if(sInstance == null)
			{
				sInstance = new PlayerPrefsManager();
			}
			return sInstance;
		}

		public bool GetDoubleTapRequirementForPlayer()
		{
			return PlayerPrefs.GetInt(kDoubleTapRequirementKey, 1) == 1;
		}

		public void SetDoubleTapRequirementForPlayer(bool inIsRequired)
		{
			PlayerPrefs.SetInt(kDoubleTapRequirementKey, inIsRequired ? 1 : 0);
		}

		public bool GetHintSystemEnabled()
		{
			return PlayerPrefs.GetInt(kHintSystemEnabledKey, 1) == 1;
		}

		public void SetHintSystemEnabled(bool inIsEnabled)
		{
			PlayerPrefs.SetInt(kHintSystemEnabledKey, inIsEnabled ? 1 : 0);
		}
	}
}
