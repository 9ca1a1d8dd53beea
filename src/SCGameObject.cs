using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A virtual item placed on the terrain: its object id, its entity, its tile and its state.
	/// Counted references: whoever gets a new object holds one reference and gives it up with
	/// Release; the object manager holds another while the object stays on the terrain.
	/// </summary>
	public partial class SCGameObject
	{
		private uint mObjectID;

		private SCGameEntity mGameEntityRef;

		private Neuron.CPoint mTilePosition;

		private SCGameObjectStates mObjectState;

		private bool mIsFlipped;

		private int mRetainCount;

		// The terrain plot group a plot object stands for; 0 for other objects.
		private int mTerrainGroupID;

		// When the object's current state started (a plot's construction); 0 when it did not.
		private double mObjectStateStartTime;

		public int GetTerrainGroupID()
		{
			return mTerrainGroupID;
		}

		public void SetTerrainGroupID(int inTerrainGroupID)
		{
			mTerrainGroupID = inTerrainGroupID;
		}

		public double GetObjectStateStartTime()
		{
			return mObjectStateStartTime;
		}

		public void SetObjectStateStartTime(double inStartTime)
		{
			mObjectStateStartTime = inStartTime;
		}

		public SCGameObject(uint inObjectID, SCGameEntity inGameEntity, Neuron.CPoint inTilePosition, SCGameObjectStates inObjectState, bool inIsFlipped)
		{
			mObjectID = inObjectID;
			mGameEntityRef = inGameEntity;
			mTilePosition = inTilePosition;
			mObjectState = inObjectState;
			mIsFlipped = inIsFlipped;
			mRetainCount = 1;
		}

		public uint GetObjectID()
		{
			return mObjectID;
		}

		/// <summary>
		/// The object as the player's saved state keeps it (SCGameObjectManager); a kind of object
		/// adds its own state.
		/// </summary>
		public virtual Dictionary<string, object> ToJson()
		{
			Dictionary<string, object> aJson = new Dictionary<string, object>();
			aJson["id"] = mObjectID;
			aJson["type"] = (int)mGameEntityRef.GetEntityType();
			aJson["entity"] = mGameEntityRef.GetEntityID();
			aJson["x"] = mTilePosition.x;
			aJson["y"] = mTilePosition.y;
			aJson["start"] = mObjectStateStartTime;
			return aJson;
		}

		/// <summary>
		/// Reads back the state ToJson kept beyond the object's id, entity and tile.
		/// </summary>
		public virtual void LoadFromJson(Dictionary<string, object> inJsonValue)
		{
			mObjectStateStartTime = SCJsonValue.GetDouble(inJsonValue, "start", mObjectStateStartTime);
		}

		public SCGameEntity GetGameEntityRef()
		{
			return mGameEntityRef;
		}

		public void Retain()
		{
			mRetainCount++;
		}

		/// <summary>
		/// Gives up one reference; when none is left the object lets go of its entity.
		/// </summary>
		public void Release()
		{
			mRetainCount--;
			if (mRetainCount == 0)
			{
				DebugLog.Log(string.Format("Game object {0} at {1} freed", mObjectID, mTilePosition));
				mGameEntityRef = null;
			}
		}
	

		private Neuron.CRenderElement mRenderElement = new Neuron.CRenderElement();

		/// <summary>
		/// The object's element in the renderer (its tagged children are the marks drawn on it).
		/// </summary>
		public Neuron.CRenderElement GetRenderElementRef()
		{
			return mRenderElement;
		}
	}
}
