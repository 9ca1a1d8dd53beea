// Stand-in for the maker's Neuron framework: a 2D size (width and height).
namespace Neuron
{
	public struct CSize
	{
		public float width;

		public float height;

		public CSize(float inWidth, float inHeight)
		{
			width = inWidth;
			height = inHeight;
		}
	}
}
