using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The player's parking lot (saved as "parking_lot"): clean (0), dirty (1) or under
	/// maintenance (2), and when that state began. A clean lot gets dirty after the configured
	/// time; maintenance ends after its duration. A state whose time is up moves on when read.
	/// </summary>
	public class SCUserParkingLotInfo : SCUserTimedStateInfo
	{
		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			if (inJsonValue == null)
			{
				return;
			}
			mState = SCJsonValue.GetInt(inJsonValue, "state", mState);
			mStateStartTime = SCJsonValue.GetDouble(inJsonValue, "time", mStateStartTime);
		}

		public Dictionary<string, object> GetJson()
		{
			Dictionary<string, object> aJson = new Dictionary<string, object>();
			aJson["state"] = mState;
			aJson["time"] = mStateStartTime;
			return aJson;
		}

		public int GetState()
		{
			if (mStateStartTime == 0.0)
			{
				// A new player's lot is clean from now.
				mStateStartTime = SCGameTimeManager.Instance().GetCurrentTime();
			}
			if (mState == 0 && RemainingTime(SCPoolPartyConfigManager.Instance.GetParkingLotValue("dirty_time")) <= 0)
			{
				SetState(1);
			}
			else if (mState == 2 && GetRemainingMaintenanceTime() <= 0)
			{
				SetState(0);
			}
			return mState;
		}

		public bool IsMaintenanceActive()
		{
			return GetState() == 2;
		}

		public int GetMaintenanceCoins()
		{
			return SCPoolPartyConfigManager.Instance.GetParkingLotValue("mnt_coins");
		}

		public override int GetMaintenanceDuration()
		{
			return SCPoolPartyConfigManager.Instance.GetParkingLotValue("mnt_time");
		}
	}
}
