// Stand-in for the maker's Neuron framework: an animation of a scene element (a dialog's hide); nothing is drawn, so none runs.
namespace Neuron
{
	public class CAnimation
	{
	}
}
