namespace StarChef
{
	/// <summary>
	/// Told by a SelectableView when it is pressed: the view and the data it carries.
	/// </summary>
	public interface SelectableViewDelegate
	{
		void SelectedObject(object sendingObj, object selectedObj);
	}
}
