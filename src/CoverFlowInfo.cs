using Neuron;

namespace StarChef
{
	/// <summary>
	/// How a cover flow lays out its elements: how many, the gap, how many show at each end,
	/// their size, scale and vertical shift.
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
