using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// The booster pack offered to the player: its store pack, and the extension pack that can be
	/// bought once after the pack itself. The offer shows for its display time from its start; a
	/// bought pack is active for its active time, and the extension adds its own.
	/// </summary>
	public partial class SCUserBoosterPackInfo
	{
		protected string mPackId = string.Empty;

		protected string mPackIdExt = string.Empty;

		protected string mName = string.Empty;

		protected string mPackNameExt = string.Empty;

		protected double mPackCost = 0.0;

		protected double mPackCostExt = 0.0;

		protected int mOfferSource = 0;

		protected int mOfferSourceId = 0;

		protected bool mHasPurchased = false;

		protected bool mIsExtended = false;

		protected double mPurchasedTime = 0.0;

		protected SCBoosterPackType mType = SCBoosterPackType.eSCBoosterPackTypeFixed;

		protected int mMultiplier = 0;

		protected SCCurrencyType mCurrencyType = SCCurrencyType.eSCCurrencyCash;

		protected int mCurrencyAmount = 0;

		protected double mActiveDuration = 0.0;

		protected double mActiveDurationExt = 0.0;

		protected double mDisplayStartTime = 0.0;

		protected double mDisplayDuration = 0.0;

		protected double mDisplayDurationExt = 0.0;

		protected string mIconPath = string.Empty;

		protected string mDescriptionKey = string.Empty;

		protected string mActiveDescriptionKey = string.Empty;

		protected string mPurchasedDescriptionKey = string.Empty;

		protected string mExtendDescriptionKey = string.Empty;

		protected string mExtendButtonKey = string.Empty;

		protected bool mHasShownExtendDialog = false;

		/// <summary>
		/// A missing key keeps the field's current value.
		/// </summary>
		public void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mPackId = SCJsonValue.GetString(inJsonValue, "id", mPackId);
			mPackIdExt = SCJsonValue.GetString(inJsonValue, "id_ext", mPackIdExt);
			mName = SCJsonValue.GetString(inJsonValue, "name", mName);
			mPackNameExt = SCJsonValue.GetString(inJsonValue, "name_ext", mPackNameExt);
			mPackCost = SCJsonValue.GetDouble(inJsonValue, "cost", mPackCost);
			mPackCostExt = SCJsonValue.GetDouble(inJsonValue, "cost_ext", mPackCostExt);
			mOfferSource = SCJsonValue.GetInt(inJsonValue, "src", mOfferSource);
			mOfferSourceId = SCJsonValue.GetInt(inJsonValue, "src_id", mOfferSourceId);
			mHasPurchased = SCJsonValue.GetBool(inJsonValue, "purchased", mHasPurchased);
			mIsExtended = SCJsonValue.GetBool(inJsonValue, "extended", mIsExtended);
			mPurchasedTime = SCJsonValue.GetDouble(inJsonValue, "p_time", mPurchasedTime);
			mType = (SCBoosterPackType)SCJsonValue.GetInt(inJsonValue, "type", (int)mType);
			mMultiplier = SCJsonValue.GetInt(inJsonValue, "multiplier", mMultiplier);
			mCurrencyType = (SCCurrencyType)SCJsonValue.GetInt(inJsonValue, "currency", (int)mCurrencyType);
			mCurrencyAmount = SCJsonValue.GetInt(inJsonValue, "amount", mCurrencyAmount);
			mActiveDuration = SCJsonValue.GetDouble(inJsonValue, "duration", mActiveDuration);
			mActiveDurationExt = SCJsonValue.GetDouble(inJsonValue, "duration_ext", mActiveDurationExt);
			mDisplayStartTime = SCJsonValue.GetDouble(inJsonValue, "d_time", mDisplayStartTime);
			mDisplayDuration = SCJsonValue.GetDouble(inJsonValue, "display", mDisplayDuration);
			mDisplayDurationExt = SCJsonValue.GetDouble(inJsonValue, "display_ext", mDisplayDurationExt);
			mIconPath = SCJsonValue.GetString(inJsonValue, "icon", mIconPath);
			mDescriptionKey = SCJsonValue.GetString(inJsonValue, "desc", mDescriptionKey);
			mActiveDescriptionKey = SCJsonValue.GetString(inJsonValue, "active_desc", mActiveDescriptionKey);
			mPurchasedDescriptionKey = SCJsonValue.GetString(inJsonValue, "bought_desc", mPurchasedDescriptionKey);
			mExtendDescriptionKey = SCJsonValue.GetString(inJsonValue, "ext_desc", mExtendDescriptionKey);
			mExtendButtonKey = SCJsonValue.GetString(inJsonValue, "ext_button", mExtendButtonKey);
			mHasShownExtendDialog = SCJsonValue.GetBool(inJsonValue, "ext_shown", mHasShownExtendDialog);
		}

		public Dictionary<string, object> ToJson()
		{
			Dictionary<string, object> aJson = new Dictionary<string, object>();
			aJson["id"] = mPackId;
			aJson["id_ext"] = mPackIdExt;
			aJson["name"] = mName;
			aJson["name_ext"] = mPackNameExt;
			aJson["cost"] = mPackCost;
			aJson["cost_ext"] = mPackCostExt;
			aJson["src"] = mOfferSource;
			aJson["src_id"] = mOfferSourceId;
			aJson["purchased"] = mHasPurchased;
			aJson["extended"] = mIsExtended;
			aJson["p_time"] = mPurchasedTime;
			aJson["type"] = (int)mType;
			aJson["multiplier"] = mMultiplier;
			aJson["currency"] = (int)mCurrencyType;
			aJson["amount"] = mCurrencyAmount;
			aJson["duration"] = mActiveDuration;
			aJson["duration_ext"] = mActiveDurationExt;
			aJson["d_time"] = mDisplayStartTime;
			aJson["display"] = mDisplayDuration;
			aJson["display_ext"] = mDisplayDurationExt;
			aJson["icon"] = mIconPath;
			aJson["desc"] = mDescriptionKey;
			aJson["active_desc"] = mActiveDescriptionKey;
			aJson["bought_desc"] = mPurchasedDescriptionKey;
			aJson["ext_desc"] = mExtendDescriptionKey;
			aJson["ext_button"] = mExtendButtonKey;
			aJson["ext_shown"] = mHasShownExtendDialog;
			return aJson;
		}

		/// <summary>
		/// The first purchase buys the pack at inTime; a purchase while it can be extended buys the
		/// extension.
		/// </summary>
		public void Purchase(double inTime)
		{
			if (HasPurchased() && CanExtend())
			{
				mIsExtended = true;
			}
			else
			{
				mHasPurchased = true;
				mPurchasedTime = inTime;
			}
		}

		public string GetPackId()
		{
			return mPackId;
		}

		public string GetPackIdExt()
		{
			return mPackIdExt;
		}

		public string GetName()
		{
			return mName;
		}

		public string GetPackNameExt()
		{
			return mPackNameExt;
		}

		public double GetPackCost()
		{
			return mPackCost;
		}

		public double GetPackCostExt()
		{
			return mPackCostExt;
		}

		public int GetOfferSource()
		{
			return mOfferSource;
		}

		public int GetOfferSourceId()
		{
			return mOfferSourceId;
		}

		public bool HasPurchased()
		{
			return mHasPurchased;
		}

		/// <summary>
		/// True while the pack has an extension that was not bought yet.
		/// </summary>
		public bool CanExtend()
		{
			return mPackIdExt.Length > 0 && !mIsExtended;
		}

		/// <summary>
		/// The offer starts showing at inTime.
		/// </summary>
		public void SetDisplayStartTime(double inTime)
		{
			mDisplayStartTime = inTime;
		}

		public bool IsOfType(SCBoosterPackType inType)
		{
			return mType == inType;
		}

		/// <summary>
		/// A special offer pack gives its offer: the shop items at the reduced price.
		/// </summary>
		public bool IsOfType(SCBoosterPackOfferType inType)
		{
			return mType == SCBoosterPackType.eSCBoosterPackTypeSpecialOffer;
		}

		/// <summary>
		/// A value less the pack's multiplier percent while the pack is active, e.g. 100 with 20:
		/// 80.
		/// </summary>
		public int GetReducedValue(int inValue)
		{
			return IsActive() ? inValue - (int)(inValue * (mMultiplier / 100.0f)) : inValue;
		}

		/// <summary>
		/// XP earned plus the pack's multiplier percent while an XP pack (a fixed percent more) is
		/// active, e.g. 30 with 50: 45.
		/// </summary>
		public int GetBoostedXP(int inXP)
		{
			return (IsActive() && IsOfType(SCBoosterPackType.eSCBoosterPackTypeFixed)) ? inXP + (int)(inXP * (mMultiplier / 100.0f)) : inXP;
		}

		public int GetMultiplier()
		{
			return mMultiplier;
		}

		public string GetMultiplierDescription()
		{
			return string.Format("+{0}%", mMultiplier);
		}

		public SCCurrencyType GetCurrencyType()
		{
			return mCurrencyType;
		}

		public int GetCurrencyAmount()
		{
			return mCurrencyAmount;
		}

		public double GetPurchasedTime()
		{
			return mPurchasedTime;
		}

		/// <summary>
		/// The pack's active time, with the extension's once it was bought.
		/// </summary>
		public double GetActiveDuration()
		{
			return mIsExtended ? mActiveDuration + mActiveDurationExt : mActiveDuration;
		}

		public double GetActiveDurationExt()
		{
			return mActiveDurationExt;
		}

		public double GetDisplayStartTime()
		{
			return mDisplayStartTime;
		}

		public double GetDisplayDuration()
		{
			return mDisplayDuration;
		}

		/// <summary>
		/// How long before the pack ends the extension is offered.
		/// </summary>
		public double GetDisplayDurationExt()
		{
			return mDisplayDurationExt;
		}

		/// <summary>
		/// The offer shows from its start for its display time, until it is bought.
		/// </summary>
		public bool CanDisplay()
		{
			double aNow = SCGameTimeManager.Instance().GetCurrentTime();
			return !mHasPurchased && mDisplayStartTime > 0.0 && aNow < mDisplayStartTime + mDisplayDuration;
		}

		public bool IsActive()
		{
			return mHasPurchased && SCGameTimeManager.Instance().GetCurrentTime() < mPurchasedTime + GetActiveDuration();
		}

		public string GetIconPath()
		{
			return mIconPath;
		}

		public string GetStatusHeader()
		{
			return CLocalizationManager.Instance().GetLocalizedStringForKey(mName, mName);
		}

		public string GetDescription()
		{
			return CLocalizationManager.Instance().GetLocalizedStringForKey(mDescriptionKey, string.Empty);
		}

		public string GetActiveDescription()
		{
			return CLocalizationManager.Instance().GetLocalizedStringForKey(mActiveDescriptionKey, string.Empty);
		}

		public string GetPurchasedDescription()
		{
			return CLocalizationManager.Instance().GetLocalizedStringForKey(mPurchasedDescriptionKey, string.Empty);
		}

		/// <summary>
		/// The extension's description, then its button's text.
		/// </summary>
		public List<string> GetBoosterPackExtendDescription()
		{
			return new List<string> { CLocalizationManager.Instance().GetLocalizedStringForKey(mExtendDescriptionKey, string.Empty), CLocalizationManager.Instance().GetLocalizedStringForKey(mExtendButtonKey, string.Empty) };
		}

		public void SetShownExtentendDialog(bool inHasShown)
		{
			mHasShownExtendDialog = inHasShown;
		}
	}
}
