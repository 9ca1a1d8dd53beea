namespace StarChef
{
	/// <summary>
	/// Dialog ids the reward dialogs name.
	/// </summary>
	public enum DIALOG_SCENE_ID
	{
		ENTITY_COLLECTION_DIALOG = 30008,
	}
}
