// Stand-in for the maker's Neuron framework: makers of points, sizes and rectangles.
namespace Neuron
{
	public static class CGeometry
	{
		public static CPoint CPointMake(float inX, float inY)
		{
			return new CPoint(inX, inY);
		}

		public static CSize CSizeMake(float inWidth, float inHeight)
		{
			return new CSize(inWidth, inHeight);
		}

		public static CRect CRectMake(float inX, float inY, float inWidth, float inHeight)
		{
			return new CRect(inX, inY, inWidth, inHeight);
		}
	}
}
