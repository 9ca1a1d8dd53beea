namespace StarChef
{
	/// <summary>
	/// The state of the game's connections: Facebook counts as enabled while its session is open.
	/// </summary>
	public class SCGameStateManager
	{
		private static readonly SCGameStateManager instance = new SCGameStateManager();

		public static SCGameStateManager Instance
		{
			get { return instance; }
		}

		public bool IsFacebookEnabled()
		{
			return CFacebookHandler.SharedManager().IsSessionOpen();
		}
	}
}
