using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// Holds the one persistent object under which the service singletons (IAP, back key, network,
	/// ...) put their own objects, so they survive scene loads together.
	/// </summary>
	public partial class InterfaceUtility
	{
		private static GameObject sInterfaceUtilityParent = null;

		public static GameObject GetInterfaceUtilityParent()
		{
			if(sInterfaceUtilityParent == null)
			{
				sInterfaceUtilityParent = new GameObject("InterfaceUtility");
				Object.DontDestroyOnLoad(sInterfaceUtilityParent);
			}
			return sInterfaceUtilityParent;
		}
	}
}
