using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A placed special decorative: it earns its item over time, counted from when its current
	/// round of earning started.
	/// </summary>
	public class SCSpecialDecorativeObject : SCGameObject
	{
		private long mSpecialDecorativeGeneStartTime;

		public SCSpecialDecorativeObject(uint inObjectID, SCGameEntity inGameEntity, Neuron.CPoint inTilePosition, SCGameObjectStates inObjectState, bool inIsFlipped, long inGeneStartTime)
			: base(inObjectID, inGameEntity, inTilePosition, inObjectState, inIsFlipped)
		{
			mSpecialDecorativeGeneStartTime = inGeneStartTime;
		}

		public long GetSpecialDecorativeGeneStartTime()
		{
			return mSpecialDecorativeGeneStartTime;
		}

		/// <summary>
		/// Once its round is over (as the status dialog counts it, to its last second), what it
		/// earned is credited (XP or cash; upgrade components have no stock here), the next round
		/// starts now and the state is saved: true. During a round: false, and nothing changes.
		/// </summary>
		public bool CollectEarnedItem()
		{
			SCUtilityItem aItem = (SCUtilityItem)GetGameEntityRef();
			long aNow = (long)SCGameTimeManager.Instance().GetCurrentTime();
			if (aItem.GetDuraToEarnItem() - (aNow - mSpecialDecorativeGeneStartTime) > 1)
			{
				return false;
			}
			if (aItem.GetTypeOfItemEarned() == (int)SCItemEarnedType.eSCItemEarnedTypeXP)
			{
				SCUserDetailsManager.Instance.AddXP(aItem.GetQtyOfItemEarned());
			}
			else if (aItem.GetTypeOfItemEarned() == (int)SCItemEarnedType.eSCItemEarnedTypeCash)
			{
				SCUserDetailsManager.Instance.AddToCashCount(aItem.GetQtyOfItemEarned(), true, false);
			}
			mSpecialDecorativeGeneStartTime = aNow;
			SCUserStateManager.Instance.SaveUserStateForPlayer(true);
			return true;
		}

		/// <summary>
		/// With the start of its round of earning.
		/// </summary>
		public override Dictionary<string, object> ToJson()
		{
			Dictionary<string, object> aJson = base.ToJson();
			aJson["gene_start"] = mSpecialDecorativeGeneStartTime;
			return aJson;
		}

		public override void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			base.LoadFromJson(inJsonValue);
			mSpecialDecorativeGeneStartTime = (long)SCJsonValue.GetDouble(inJsonValue, "gene_start", mSpecialDecorativeGeneStartTime);
		}
	}
}
