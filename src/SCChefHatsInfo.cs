using System.Collections.Generic;

namespace StarChef
{
	/// <summary>
	/// A kind of chef hat of the chef-hats config: its id, icon and the collectible virtual item
	/// that stands for it.
	/// </summary>
	public partial class SCChefHatsInfo
	{
		protected int mId;

		protected string mIconPath;

		protected int mCollectibleEntityId;

		public SCChefHatsInfo(Dictionary<string, object> inJsonValue)
		{
			mId = SCJsonValue.GetInt(inJsonValue, "id", 0);
			mIconPath = SCJsonValue.GetString(inJsonValue, "icon", string.Empty);
			mCollectibleEntityId = SCJsonValue.GetInt(inJsonValue, "e_id", 0);
		}

		public int GetId()
		{
			return mId;
		}

		public string GetIconPath()
		{
			return mIconPath;
		}

		public int GetCollectibleEntityId()
		{
			return mCollectibleEntityId;
		}
	}
}
