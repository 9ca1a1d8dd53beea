namespace StarChef
{
	/// <summary>
	/// The restaurant's waiters: while speedy servings are left, they serve on skates. They are
	/// drawn by the restaurant's renderer, which is not here, so their skating is told in the log.
	/// </summary>
	public class SCWaiterManager
	{
		private static readonly SCWaiterManager instance = new SCWaiterManager();

		public static SCWaiterManager Instance
		{
			get { return instance; }
		}

		public void UpdateWaitersForSkating()
		{
			int aServings = SCUserDetailsManager.Instance.GetSpeedyServiceCount();
			DebugLog.Log(aServings > 0 ? "Waiters skate for " + aServings + " servings" : "Waiters walk");
		}
	}
}
