// Stand-in for the maker's Neuron framework: a scale animation of a render element, from one scale to another
// over a duration after a delay, known by a tag. Nothing is drawn: added to an element, it sets the end scale.
namespace Neuron
{
	public class CScaleAnimation
	{
		public float mDuration;

		public float mDelay;

		public int mTag;

		public CPoint mStartValue;

		public CPoint mEndValue;

		public void Init(float inDuration, CPoint inStartValue, CPoint inEndValue)
		{
			mDuration = inDuration;
			mStartValue = inStartValue;
			mEndValue = inEndValue;
		}

		public void SetTag(int inTag)
		{
			mTag = inTag;
		}

		public void SetDelay(float inDelay)
		{
			mDelay = inDelay;
		}
	}
}
