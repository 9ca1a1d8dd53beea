namespace StarChef
{
	/// <summary>
	/// Where the order-now delivery stands: the booth takes orders, an order is on its way or
	/// delivered, or the delivery guy rests after a purchase (player break) or a discarded order
	/// (store break, the short one).
	/// </summary>
	public enum SCOrderNowState
	{
		Available = 0,
		Ordered,
		Delivered,
		PlayerBreak,
		StoreBreak,
	}
}
