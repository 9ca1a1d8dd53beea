// Stand-in for the maker's Neuron framework: a selector, a method bound to its target, called later without arguments or with one.
namespace Neuron
{
	public delegate void CSelector();

	public delegate void CSelectorWithParam(object inParam);
}
