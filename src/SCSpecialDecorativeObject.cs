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
