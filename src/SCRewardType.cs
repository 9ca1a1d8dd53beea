namespace StarChef
{
	/// <summary>
	/// The type of a reward item (Keys: chef hats).
	/// </summary>
	public enum SCRewardType
	{
		Cash = 1,
		Coins = 2,
		Keys = 3,
		Experience = 4,
	}
}
