using Neuron;

namespace StarChef
{
	/// <summary>
	/// How a cover flow lays out its elements: how many, their gap and size, how many show on each
	/// side, and the scale and drop of the centre one.
	/// </summary>
	public struct CoverFlowInfo
	{
		public int numberOfElements;
		public float gapBetweenElement;
		public int visibleCountOfElementInOneEnd;
		public CSize elementSize;
		public float elementScaleValue;
		public float elementYDisplacementValue;
	}
}
