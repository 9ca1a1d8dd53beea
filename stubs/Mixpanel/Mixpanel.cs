// Stand-in for the Mixpanel analytics SDK's namespace Mixpanel: the game imports it (using Mixpanel) without naming any of its types.
namespace Mixpanel
{
	/// <summary>
	/// Holds nothing: a namespace of another assembly is only seen through a type in it, so this
	/// marker lets the game's import resolve.
	/// </summary>
	internal static class MixpanelNamespace
	{
	}
}
