/*
 * Holds one chef-hat pack read from a store row and hands its fields to callers through plain
 * getters. LoadFromJson can be called again, and each field keeps its last value when its key is
 * absent.
 */
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A chef-hat pack of the store: the kind of hat, its name, picture, cost in cash, bonus percent
	/// and the hats it gives.
	/// </summary>
	public partial class SCChefHatsStore
	{
		protected int mChefHatsID = 0;

		protected string mChefHatsBoxName = string.Empty;

		protected string mChefHatsPackImage = string.Empty;

		protected float mChefHatsCost = 0.0f;

		protected uint mChefHatsDiscount = 0;

		protected uint mChefHatsCount = 0;

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			// Each read passes the field's current value as its default, so a missing key keeps
			// that value (0 or empty on a new pack).
			mChefHatsID = SCJsonValue.GetInt(inJsonValue, "id", mChefHatsID);
			mChefHatsBoxName = SCJsonValue.GetString(inJsonValue, "name", mChefHatsBoxName);
			mChefHatsPackImage = SCJsonValue.GetString(inJsonValue, "image", mChefHatsPackImage);
			// Cost is read as a double and narrowed to float, so digits beyond float precision are
			// dropped.
			mChefHatsCost = (float)SCJsonValue.GetDouble(inJsonValue, "cost", mChefHatsCost);
			mChefHatsDiscount = SCJsonValue.GetUInt(inJsonValue, "discount", mChefHatsDiscount);
			mChefHatsCount = SCJsonValue.GetUInt(inJsonValue, "count", mChefHatsCount);
		}

		public int GetChefHatsID()
		{
			return mChefHatsID;
		}

		public string GetChefHatsBoxName()
		{
			return mChefHatsBoxName;
		}

		public string GetChefHatsPackImage()
		{
			return mChefHatsPackImage;
		}

		public float GetChefHatsCost()
		{
			return mChefHatsCost;
		}

		public uint GetChefHatsDiscount()
		{
			return mChefHatsDiscount;
		}

		public uint GetChefHatsCount()
		{
			return mChefHatsCount;
		}
	}
}
