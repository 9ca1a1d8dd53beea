namespace StarChef
{
	/// <summary>
	/// The game's scenes as the list items compare the user scene with them: the game itself (the
	/// player's own restaurant) first, then a visit, where friends' help requests are answered.
	/// </summary>
	public enum eSceneType
	{
		StarChefProScene,
		CookGyroScene,
	}
}
