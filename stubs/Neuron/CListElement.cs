// Stand-in for the maker's Neuron framework: its list element, the scrolling list that asks its delegate for item sizes and order.
namespace Neuron
{
	public class CListElement
	{
	}
}
