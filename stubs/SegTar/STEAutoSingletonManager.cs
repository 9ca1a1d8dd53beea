// Stand-in for the SegTar segment-targeting SDK: its self-creating singleton components.
using UnityEngine;

namespace SegTar
{
	public class STEAutoSingletonManager<T> : MonoBehaviour where T : MonoBehaviour
	{
		static T sInstance = null;

		public static T Instance
		{
			get
			{
				if(sInstance == null)
				{
					GameObject managerObject = new GameObject(typeof(T).Name);
					DontDestroyOnLoad(managerObject);
					sInstance = managerObject.AddComponent<T>();
				}
				return sInstance;
			}
		}
	}
}
