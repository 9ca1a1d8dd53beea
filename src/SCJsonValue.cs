using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Typed reads of one key of a JSON object as MiniJSON gives it (whole numbers as long, other
	/// numbers as double). A missing key or a null value gives inDefault.
	/// </summary>
	public static partial class SCJsonValue
	{
		public static object Get(Dictionary<string, object> inJsonValue, string inKey)
		{
			object aValue = null;
			if (inJsonValue != null)
			{
				inJsonValue.TryGetValue(inKey, out aValue);
			}
			return aValue;
		}

		public static int GetInt(Dictionary<string, object> inJsonValue, string inKey, int inDefault)
		{
			object aValue = Get(inJsonValue, inKey);
			return (aValue == null) ? inDefault : Convert.ToInt32(aValue);
		}

		public static uint GetUInt(Dictionary<string, object> inJsonValue, string inKey, uint inDefault)
		{
			object aValue = Get(inJsonValue, inKey);
			return (aValue == null) ? inDefault : Convert.ToUInt32(aValue);
		}

		public static double GetDouble(Dictionary<string, object> inJsonValue, string inKey, double inDefault)
		{
			object aValue = Get(inJsonValue, inKey);
			return (aValue == null) ? inDefault : Convert.ToDouble(aValue);
		}

		public static bool GetBool(Dictionary<string, object> inJsonValue, string inKey, bool inDefault)
		{
			object aValue = Get(inJsonValue, inKey);
			return (aValue == null) ? inDefault : Convert.ToBoolean(aValue);
		}

		public static string GetString(Dictionary<string, object> inJsonValue, string inKey, string inDefault)
		{
			object aValue = Get(inJsonValue, inKey);
			return (aValue == null) ? inDefault : aValue.ToString();
		}

		/// <summary>
		/// A table of amounts by level, written as {"1": 100, "10": 250}; null when the key is absent.
		/// </summary>
		public static SortedDictionary<uint, uint> GetLevelTable(Dictionary<string, object> inJsonValue, string inKey)
		{
			Dictionary<string, object> aTableJson = Get(inJsonValue, inKey) as Dictionary<string, object>;
			if (aTableJson == null)
			{
				return null;
			}
			SortedDictionary<uint, uint> aTable = new SortedDictionary<uint, uint>();
			foreach (KeyValuePair<string, object> aItem in aTableJson)
			{
				aTable[Convert.ToUInt32(aItem.Key)] = Convert.ToUInt32(aItem.Value);
			}
			return aTable;
		}

		/// <summary>
		/// The amount of the highest level in the table that is not above inLevel; 0 below the first.
		/// </summary>
		public static uint GetForLevel(SortedDictionary<uint, uint> inTable, uint inLevel)
		{
			uint aAmount = 0;
			foreach (KeyValuePair<uint, uint> aItem in inTable)
			{
				if (aItem.Key <= inLevel)
				{
					aAmount = aItem.Value;
				}
			}
			return aAmount;
		}

		/// <summary>
		/// One object of inMakeRow for each row of the JSON list inRows (under inKey when a key is
		/// given); an absent list gives an empty one.
		/// </summary>
		public static List<T> GetRows<T>(object inRows, Func<Dictionary<string, object>, T> inMakeRow)
		{
			List<T> aRows = new List<T>();
			List<object> aRowsJson = inRows as List<object>;
			if (aRowsJson != null)
			{
				foreach (object aRow in aRowsJson)
				{
					aRows.Add(inMakeRow(aRow as Dictionary<string, object>));
				}
			}
			return aRows;
		}

		public static List<T> GetRows<T>(Dictionary<string, object> inJsonValue, string inKey, Func<Dictionary<string, object>, T> inMakeRow)
		{
			return GetRows(Get(inJsonValue, inKey), inMakeRow);
		}

		/// <summary>
		/// One object of inMakeRow for each row of the JSON list under inKey; inDefault when the list
		/// is absent.
		/// </summary>
		public static List<T> GetRows<T>(Dictionary<string, object> inJsonValue, string inKey, Func<Dictionary<string, object>, T> inMakeRow, List<T> inDefault)
		{
			object aRowsJson = Get(inJsonValue, inKey);
			return (aRowsJson == null) ? inDefault : GetRows(aRowsJson, inMakeRow);
		}

		/// <summary>
		/// The row of inRows whose level (inLevelOf) is the highest not above inLevel, the first of
		/// them on a tie; null below the first.
		/// </summary>
		public static T GetRowForLevel<T>(List<T> inRows, Func<T, int> inLevelOf, int inLevel) where T : class
		{
			T aRowForLevel = null;
			foreach (T aRow in inRows)
			{
				if (inLevelOf(aRow) <= inLevel && (aRowForLevel == null || inLevelOf(aRow) > inLevelOf(aRowForLevel)))
				{
					aRowForLevel = aRow;
				}
			}
			return aRowForLevel;
		}

		/// <summary>
		/// A JSON list of numbers under inKey as uints; an absent list gives an empty one.
		/// </summary>
		public static List<uint> GetUIntList(Dictionary<string, object> inJsonValue, string inKey)
		{
			List<uint> aValues = new List<uint>();
			List<object> aValuesJson = Get(inJsonValue, inKey) as List<object>;
			if (aValuesJson != null)
			{
				foreach (object aValue in aValuesJson)
				{
					aValues.Add(Convert.ToUInt32(aValue));
				}
			}
			return aValues;
		}
	}
}
