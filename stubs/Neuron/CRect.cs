// Stand-in for the maker's Neuron framework: a rectangle (origin and size).
namespace Neuron
{
	public struct CRect
	{
		public CPoint origin;

		public CSize size;

		public CRect(float inX, float inY, float inWidth, float inHeight)
		{
			origin = new CPoint(inX, inY);
			size = new CSize(inWidth, inHeight);
		}
	}
}
