// Stand-in for the maker's Neuron framework: its Neuron.Core namespace, which the game imports (using Neuron.Core) without naming any of its types.
namespace Neuron.Core
{
	/// <summary>
	/// Holds nothing: a namespace of another assembly is only seen through a type in it, so this
	/// marker lets the game's import resolve.
	/// </summary>
	internal static class CoreNamespace
	{
	}
}

// Its Neuron.Core.Utilities namespace, also imported without naming a type.
namespace Neuron.Core.Utilities
{
	internal static class CoreUtilitiesNamespace
	{
	}
}
