namespace StarChef
{
	/// <summary>
	/// Told by a CoverFlowElement when it starts to move, when an element becomes the centre and
	/// when a slide ends.
	/// </summary>
	public interface CCoverFlowDelegate
	{
		void WillStartToMoveToIndex(int inIndex);

		void SelectedCoverFlowElementIndex(int inIndex);

		void ReachedToIndex(int inIndex);
	}
}
