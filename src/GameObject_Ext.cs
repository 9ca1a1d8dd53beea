using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Extensions on GameObject.
	/// </summary>
	public static partial class GameObject_Ext
	{
		/// <summary>
		/// Whether the object is shown: active itself and under active parents.
		/// </summary>
		public static bool IsVisible(GameObject inGameObject)
		{
			return inGameObject != null && inGameObject.activeInHierarchy;
		}
	}
}
