namespace StarChef
{
	/// <summary>
	/// Names of the analytics events' sources and revenue types.
	/// </summary>
	public static class SCEventMapping
	{
		public const string source_collect_reward = "collect_reward";
		public const string revenue_type_chef_hat_android = "chef_hat_android";
	}
}
