// Stand-in for the Prime31 plugins' older namespace P31: the game imports it (using P31) without naming any of its types.
namespace P31
{
	/// <summary>
	/// Holds nothing: a namespace of another assembly is only seen through a type in it, so this
	/// marker lets the game's import resolve.
	/// </summary>
	internal static class P31Namespace
	{
	}
}
