// Stand-in for the Unity engine's namespace UnityEngine.AI (navigation): the game imports it without naming any of its types.
namespace UnityEngine.AI
{
	/// <summary>
	/// Holds nothing: a namespace of another assembly is only seen through a type in it, so this
	/// marker lets the game's import resolve.
	/// </summary>
	internal static class AINamespace
	{
	}
}
