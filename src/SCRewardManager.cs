namespace StarChef
{
	/// <summary>
	/// The rewards' types, as their items give them (the values of SCRewardType).
	/// </summary>
	public class SCRewardManager
	{
		public static class RewardType
		{
			public const int CASH = (int)SCRewardType.Cash;
			public const int COINS = (int)SCRewardType.Coins;
			public const int CHEFHATS = (int)SCRewardType.Keys;
			public const int XP = (int)SCRewardType.Experience;
		}
	}
}
