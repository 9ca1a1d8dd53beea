namespace StarChef
{
	/// <summary>
	/// Message types of the game-server protocol: SCM_ for requests, SCR_ for their replies. A reply's
	/// number is its request's number plus one. The server keeps the same numbers.
	/// </summary>
	public enum SC_MESSAGE_TYPE
	{
		SCM_GAME_SETTINGS = 11,
		SCM_CONFIG_CHECKSUM = 13,
		SCM_INAPP_PURCHASE_REGISTER = 21,
		SCM_DEVICE_MEM_CHECK = 61,
		SCR_DEVICE_MEM_CHECK = 62,
		SCM_COMMUNITY_EVENT_CONTRIBUTE = 71,
		SCM_CHEF_STORE_UPDATE = 81,
		SCM_CHEF_STORE_FETCH = 83,
		SCM_CHEF_STORE_PURCHASE = 85,
	}
}
