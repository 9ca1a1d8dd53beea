namespace StarChef
{
	/// <summary>
	/// The pages of the chef circle scene.
	/// </summary>
	public enum ChefCircleSubviews
	{
		eChefCircleSubviewNews = 0,
	}
}
