// Stand-in for the Prime31 ClearSky plugin's namespace Com.P31.ClearSky: the game imports it (using Com.P31.ClearSky) without naming any of its types.
namespace Com.P31.ClearSky
{
	/// <summary>
	/// Holds nothing: a namespace of another assembly is only seen through a type in it, so this
	/// marker lets the game's import resolve.
	/// </summary>
	internal static class ClearSkyNamespace
	{
	}
}
