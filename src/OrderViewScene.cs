namespace StarChef
{
	/// <summary>
	/// The order view over the HUD: it stays loaded and is shown or hidden, outside the dialog stack.
	/// </summary>
	public partial class OrderViewScene : DialogScene
	{
		public void CloseOrderView()
		{
			DebugLog.Log("Closing the order view");
			gameObject.SetActive(false);
		}
	}
}
