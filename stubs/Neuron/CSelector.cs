// Stand-in for the maker's Neuron framework: a selector, a method bound to its target, called later without arguments.
namespace Neuron
{
	public delegate void CSelector();
}
