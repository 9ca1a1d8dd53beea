using System;
using UnityEngine;

namespace StarChef
{
	/// <summary>
	/// The game's clock in seconds since 1970 (UTC). It is read from the wall clock once, at first
	/// use, and then moves with the engine's clock.
	/// </summary>
	public partial class SCGameTimeManager
	{
		private double mStartTime;

		private static SCGameTimeManager sInstance = null;

		private SCGameTimeManager()
		{
			mStartTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0 - Time.realtimeSinceStartup;
		}

		public static SCGameTimeManager Instance()
		{
			if (sInstance == null)
			{
				sInstance = new SCGameTimeManager();
			}
			return sInstance;
		}

		public double GetCurrentTime()
		{
			return mStartTime + Time.realtimeSinceStartup;
		}

		/// <summary>
		/// True when the game runs on the player's progress saved on this device.
		/// </summary>
		public bool IsInLocalSave()
		{
			return SCUserStateManager.Instance.LoadUserStateForPlayer() != null;
		}

		public double GetHoursInSeconds(double inHours)
		{
			return inHours * 3600.0;
		}
	}
}
