// Stand-in for the maker's Neuron framework: colours of the UI, and makers of points, sizes and rectangles.
namespace Neuron
{
	/// <summary>
	/// A colour as red, green, blue and alpha from 0 to 1.
	/// </summary>
	public struct CColor
	{
		public float r;

		public float g;

		public float b;

		public float a;

		public CColor(float inR, float inG, float inB, float inA)
		{
			r = inR;
			g = inG;
			b = inB;
			a = inA;
		}
	}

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

		public static bool CPointEqualToPoint(CPoint inPoint1, CPoint inPoint2)
		{
			return inPoint1.x == inPoint2.x && inPoint1.y == inPoint2.y;
		}
		public static readonly CPoint CPointZero = new CPoint(0f, 0f);

		public static readonly CSize CSizeZero = new CSize(0f, 0f);
	}
}
