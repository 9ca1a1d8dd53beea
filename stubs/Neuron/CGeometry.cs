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
			CSize size;
			size.width = inWidth;
			size.height = inHeight;
			return size;
		}

		public static CRect CRectMake(float inX, float inY, float inWidth, float inHeight)
		{
			CRect rect;
			rect.origin = new CPoint(inX, inY);
			rect.size = CSizeMake(inWidth, inHeight);
			return rect;
		}
	}
}
