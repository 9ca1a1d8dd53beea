using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// The game's one logging entry; messages go to the engine's log.
	/// </summary>
	public static partial class DebugLog
	{
		public static void Log(string inMessage)
		{
			Debug.Log(inMessage);
		}
	}
}
