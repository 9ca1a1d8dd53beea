using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Brings up the main scene, which loads the game, and follows the application's life: the
	/// player's saved data is written when the app goes to the background or quits, and
	/// notifications are cleared when the player comes back.
	/// </summary>
	public partial class SCMainController : MonoBehaviour
	{
		private static SCMainController sInstance = null;

		public static SCMainController Instance()
		{
			if(sInstance == null)
			{
				GameObject aControllerObject = new GameObject("SCMainController");
				aControllerObject.transform.parent = InterfaceUtility.GetInterfaceUtilityParent().transform;
				sInstance = aControllerObject.AddComponent<SCMainController>();
			}
			return sInstance;
		}

		void Start()
		{
			new GameObject("SCMainScene").AddComponent<SCMainScene>();
		}

		void OnApplicationPause(bool inIsPaused)
		{
			if(inIsPaused)
			{
				PlayerPrefs.Save();
			}
			else
			{
				LocalNotifications.ClearAllNotification();
			}
		}

		void OnApplicationQuit()
		{
			PlayerPrefs.Save();
		}
	}
}
