namespace StarChef
{
	/// <summary>
	/// A saved user feature with a state and the time that state began (saved as "state" and
	/// "time"), and a maintenance whose duration each feature sets.
	/// </summary>
	public abstract class SCUserTimedStateInfo
	{
		protected int mState = 0;
		protected double mStateStartTime = 0.0;

		public void SetState(int inState)
		{
			mState = inState;
			mStateStartTime = SCGameTimeManager.Instance().GetCurrentTime();
		}

		public abstract int GetMaintenanceDuration();

		public double GetRemainingMaintenanceTime()
		{
			return RemainingTime(GetMaintenanceDuration());
		}

		protected double RemainingTime(int inDuration)
		{
			double aRemaining = mStateStartTime + inDuration - SCGameTimeManager.Instance().GetCurrentTime();
			return (aRemaining > 0) ? aRemaining : 0;
		}
	}
}
