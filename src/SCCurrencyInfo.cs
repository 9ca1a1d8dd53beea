/*
 * Holds one currency entry read from a JSON-derived dictionary and hands its values out through
 * read-only getters. IsOfCurrencyType is the only member that reaches outside the class: it looks
 * up the linked game entity through the entity manager singleton. LoadFromJson should run before
 * any getter is read, because until then every field stays at the zero set by the constructor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace StarChef 
{
    public class SCCurrencyInfo
    {
        protected int mId;
        protected int mEntityId;
        protected int mAmount;
        protected int mMaxAmount;
        protected int mAmountInc;
        protected int mProbabilityDistributionId;
        protected int mRewardCount;

        public SCCurrencyInfo()
        {
            mId = 0;
            mEntityId = 0;
            mAmount = 0;
            mMaxAmount = 0;
            mAmountInc = 0;
            mProbabilityDistributionId = 0;
            mRewardCount = 0;
        }

        ~SCCurrencyInfo ()
		{

		}

        /// <summary>
        /// Each key is optional, and a missing key leaves its field unchanged, so it stays zero
        /// after construction. A null dictionary changes nothing. Convert.ToInt32 throws on a value
        /// it cannot convert, such as a non-numeric string, and rounds fractions to even, so 2.5
        /// gives 2 and 3.5 gives 4.
        /// </summary>
        public virtual void LoadFromJson(Dictionary<string, object> inJsonValue)
        {
            if (inJsonValue != null)
            {
                if (inJsonValue.ContainsKey("id"))
                    mId = Convert.ToInt32(inJsonValue["id"]);

                if(inJsonValue.ContainsKey("e_id"))
                    mEntityId = Convert.ToInt32(inJsonValue["e_id"]);

                if (inJsonValue.ContainsKey("amt"))
                    mAmount = Convert.ToInt32(inJsonValue["amt"]);

                if (inJsonValue.ContainsKey("m_amt"))
                    mMaxAmount = Convert.ToInt32(inJsonValue["m_amt"]);

                if (inJsonValue.ContainsKey("amt_inc"))
                    mAmountInc = Convert.ToInt32(inJsonValue["amt_inc"]);

                if (inJsonValue.ContainsKey("p"))
                    mProbabilityDistributionId = Convert.ToInt32(inJsonValue["p"]);

                if (inJsonValue.ContainsKey("r_c"))
                    mRewardCount = Convert.ToInt32(inJsonValue["r_c"]);
            }
        }

        /// <summary>
        /// The result is true only when an entity exists for the entity id, is a currency entity
        /// and has a subtype equal to inType, so an unknown id yields false. The id is cast to
        /// uint, so a negative value wraps to a large unsigned id.
        /// </summary>
        public bool IsOfCurrencyType(int inType) {
            bool lIsOfCurrencyEntityType = false;
            SCGameEntity lGameEntity = SCGameEntityManager.Instance.GetGameEntity((uint) GetEntityId());
            if (lGameEntity != null && lGameEntity.GetEntityType() == SCGameEntityTypes.eSCGameEntityTypeCurrency && lGameEntity.GetEntitySubType() == inType) {
                lIsOfCurrencyEntityType = true;
            }
            return lIsOfCurrencyEntityType;
        }


        public int GetId()
        {
            return mId;
        }

        public int GetEntityId()
        {
            return mEntityId;
        }

        public int GetAmount()
        {
            return mAmount;
        }

        public int GetMaxAmount()
        {
            return mMaxAmount;
        }

        public int GetAmountInc()
        {
            return mAmountInc;
        }

        public int GetProbabilityDistributionId()
        {
            return mProbabilityDistributionId;
        }

        public int GetRewardCount()
        {
            return mRewardCount;
        }
    }
}
