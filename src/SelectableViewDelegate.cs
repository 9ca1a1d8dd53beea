namespace StarChef
{
	/// <summary>
	/// What a selectable view tells the screen that holds it: which item was picked, and any other
	/// notice it sends.
	/// </summary>
	public interface SelectableViewDelegate
	{
		void SelectedObject(object sendingObj, object selectedObj);

		void Notify(object sendingObj, object obj);
	}
}
