/*
 * Holds the state of one catering truck order. The first constructor starts a new order with
 * nothing filled and no XP given, and the second reads a saved order back. ToJson writes the same
 * keys the JSON constructor reads, with the recipe ids turned into string keys.
 */
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The order a catering truck is on: its event, when it started and how long it runs, the
	/// containers filled for each recipe (0 to 2) and whether its XP reward was given.
	/// </summary>
	public class SCCateringTruckInfo
	{
		public string mEventName;
		public double mStartTime;
		public double mDuration;
		/// <summary>
		/// Keyed by recipe id; each list holds the indices of that recipe's filled containers.
		/// </summary>
		public Dictionary<int, List<int>> mFilledContainers = new Dictionary<int, List<int>>();
		public bool mXpRewarded;

		public SCCateringTruckInfo(string inEventName, double inStartTime, double inDuration)
		{
			mEventName = inEventName;
			mStartTime = inStartTime;
			mDuration = inDuration;
		}

		public SCCateringTruckInfo(Dictionary<string, object> inJsonValue)
		{
			// A missing key gives an empty name, a zero time or a false flag.
			mEventName = SCJsonValue.GetString(inJsonValue, "event", string.Empty);
			mStartTime = SCJsonValue.GetDouble(inJsonValue, "start", 0.0);
			mDuration = SCJsonValue.GetDouble(inJsonValue, "duration", 0.0);
			mXpRewarded = SCJsonValue.GetBool(inJsonValue, "xp_rewarded", false);
			Dictionary<string, object> aFilledJson = SCJsonValue.Get(inJsonValue, "filled") as Dictionary<string, object>;
			if (aFilledJson != null)
			{
				foreach (string aRecipeId in aFilledJson.Keys)
				{
					// JSON object keys are strings, so "5" parses to recipe 5; a non-numeric key
					// makes int.Parse throw. The unsigned indices are cast to int.
					mFilledContainers[int.Parse(aRecipeId)] = SCJsonValue.GetUIntList(aFilledJson, aRecipeId).ConvertAll(aIndex => (int)aIndex);
				}
			}
		}

		public Dictionary<string, object> ToJson()
		{
			Dictionary<string, object> aFilledJson = new Dictionary<string, object>();
			foreach (KeyValuePair<int, List<int>> aItem in mFilledContainers)
			{
				// ToString turns the int key back into the string form that the JSON constructor
				// parses.
				aFilledJson[aItem.Key.ToString()] = aItem.Value;
			}
			Dictionary<string, object> aJson = new Dictionary<string, object>();
			aJson["event"] = mEventName;
			aJson["start"] = mStartTime;
			aJson["duration"] = mDuration;
			aJson["xp_rewarded"] = mXpRewarded;
			aJson["filled"] = aFilledJson;
			return aJson;
		}
	}
}
