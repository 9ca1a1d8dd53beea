// Stand-in for the maker's Neuron framework: a size and a rectangle (origin and size) in screen coordinates.
namespace Neuron
{
	public struct CSize
	{
		public float width;

		public float height;
	}

	public struct CRect
	{
		public CPoint origin;

		public CSize size;
	}
}
