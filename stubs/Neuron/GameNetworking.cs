// Stand-in for the maker's Neuron framework: its Neuron.GameNetworking namespace, which the game imports (using Neuron.GameNetworking) without naming any of its types.
namespace Neuron.GameNetworking
{
	/// <summary>
	/// Holds nothing: a namespace of another assembly is only seen through a type in it, so this
	/// marker lets the game's import resolve.
	/// </summary>
	internal static class GameNetworkingNamespace
	{
	}
}
