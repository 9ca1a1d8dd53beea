using System;
using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// Singleton holding the virtual items of the virtual-items config by entity id.
	/// </summary>
	public partial class SCGameEntityManager
	{
		private Dictionary<uint, SCGameEntity> mGameEntities;

		private static readonly SCGameEntityManager instance = new SCGameEntityManager();

		private SCGameEntityManager()
		{
			mGameEntities = new Dictionary<uint, SCGameEntity>();
		}

		public static SCGameEntityManager Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Replaces the held items with the config's list; each item is a dictionary with "id" and
		/// "type" (the type's number or name). Placeable kinds become SCUtilityItem.
		/// </summary>
		public void InitFromJSON(List<object> inItemList)
		{
			mGameEntities.Clear();
			foreach (object aItem in inItemList)
			{
				Dictionary<string, object> aItemInfo = (Dictionary<string, object>)aItem;
				uint aEntityID = Convert.ToUInt32(aItemInfo["id"]);
				SCGameEntityTypes aEntityType = (SCGameEntityTypes)Enum.Parse(typeof(SCGameEntityTypes), Convert.ToString(aItemInfo["type"]));
				switch (aEntityType)
				{
				case SCGameEntityTypes.eSCGameEntityTypeDecorative:
				case SCGameEntityTypes.eSCGameEntityTypeAppliance:
				case SCGameEntityTypes.eSCGameEntityTypeStorage:
				case SCGameEntityTypes.eSCGameEntityTypeStore:
					mGameEntities[aEntityID] = new SCUtilityItem(aEntityID, aEntityType);
					break;
				default:
					mGameEntities[aEntityID] = new SCGameEntity(aEntityID, aEntityType);
					break;
				}
			}
			DebugLog.Log(string.Format("Loaded {0} virtual items", mGameEntities.Count));
		}

		public SCGameEntity GetGameEntity(uint inEntityID)
		{
			SCGameEntity aEntity;
			mGameEntities.TryGetValue(inEntityID, out aEntity);
			return aEntity;
		}
	}
}
