// Stand-in for the maker's Neuron framework: a 2D point (screen coordinates or terrain tile position).
namespace Neuron
{
	public partial struct CPoint
	{
		public float x;

		public float y;

		public CPoint(float inX, float inY)
		{
			x = inX;
			y = inY;
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ")";
		}
	}
}
