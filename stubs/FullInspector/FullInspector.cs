// Stand-in for the Full Inspector editor plugin's namespace FullInspector: the game imports it (using FullInspector) without naming any of its types.
namespace FullInspector
{
	/// <summary>
	/// Holds nothing: a namespace of another assembly is only seen through a type in it, so this
	/// marker lets the game's import resolve.
	/// </summary>
	internal static class FullInspectorNamespace
	{
	}
}
