namespace StarChef
{
	/// <summary>
	/// What a cover flow tells the screen that holds it: the element it settled on and its moves.
	/// </summary>
	public interface CCoverFlowDelegate
	{
		void SelectedCoverFlowElementIndex(int inIndex);

		void CoverFlowTouchesMoved();

		void CoverFlowTouchesEnded();

		void WillStartToMoveToIndex(int inIndex);

		void ReachedToIndex(int inIndex);
	}
}
