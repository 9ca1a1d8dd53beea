// Stand-in for the Multimap collections library's namespace Multimap.Core: the game imports it (using Multimap.Core) without naming any of its types.
namespace Multimap.Core
{
	/// <summary>
	/// Holds nothing: a namespace of another assembly is only seen through a type in it, so this
	/// marker lets the game's import resolve.
	/// </summary>
	internal static class CoreNamespace
	{
	}
}
