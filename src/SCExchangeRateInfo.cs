using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// One exchange rate of the server settings: one unit of the "from" currency is "rate" units of
	/// the "to" currency (ISO codes).
	/// </summary>
	public partial class SCExchangeRateInfo
	{
		protected string mFromISOCurrencyCode = string.Empty;

		protected string mToISOCurrencyCode = string.Empty;

		protected double mExchangeRate = 0.0;

		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mFromISOCurrencyCode = SCJsonValue.GetString(inJsonValue, "from", mFromISOCurrencyCode);
			mToISOCurrencyCode = SCJsonValue.GetString(inJsonValue, "to", mToISOCurrencyCode);
			mExchangeRate = SCJsonValue.GetDouble(inJsonValue, "rate", mExchangeRate);
		}

		public string GetFromISOCurrencyCode()
		{
			return mFromISOCurrencyCode;
		}

		public string GetToISOCurrencyCode()
		{
			return mToISOCurrencyCode;
		}

		public double GetExchangeRate()
		{
			return mExchangeRate;
		}
	}
}
