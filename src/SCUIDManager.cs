namespace StarChef
{
	/// <summary>
	/// Keeps whether the player's ID has been checked with the server in this run.
	/// </summary>
	public partial class SCUIDManager
	{
		private static readonly SCUIDManager instance = new SCUIDManager();

		private bool mIsIDSynced = false;

		public static SCUIDManager Instance
		{
			get { return instance; }
		}

		public bool IsIDSynced
		{
			get { return mIsIDSynced; }
			set
			{
				mIsIDSynced = value;
				DebugLog.Log("SCUIDManager: ID synced = " + value);
			}
		}
	}
}
