namespace StarChef
{
	/// <summary>
	/// Counts how often each hint was shown, so hints stop after the configured number of times.
	/// </summary>
	public class SCHintSystemManager
	{
		private int mUnlockPlotHintCount = 0;

		private static SCHintSystemManager sInstance = null;

		public static SCHintSystemManager Instance()
		{
			if (sInstance == null)
			{
				sInstance = new SCHintSystemManager();
			}
			return sInstance;
		}

		/// <summary>
		/// A plot is being unlocked: the unlock-plot hint counts again from zero.
		/// </summary>
		public void ResetUnlockPlotHintCount()
		{
			mUnlockPlotHintCount = 0;
		}
	}
}
