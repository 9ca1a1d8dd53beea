namespace StarChef
{
	/// <summary>
	/// The parking lot: moves the player's lot to a state and keeps it saved.
	/// </summary>
	public class SCParkingLotManager
	{
		public const uint kParkingLotEntityID = 10172;

		private static readonly SCParkingLotManager instance = new SCParkingLotManager();

		public static SCParkingLotManager Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// 0: clean, 1: dirty, 2: under maintenance (from now).
		/// </summary>
		public void SetParkingLotState(int inState)
		{
			SCUserDetailsManager.Instance.GetParkingLotInfo().SetState(inState);
			DebugLog.Log(string.Format("Parking lot state {0}", inState));
			SCUserStateManager.Instance.SaveUserStateForPlayer(false);
		}
	}
}
