namespace StarChef
{
	/// <summary>
	/// Sub types of the collectible virtual items the game gives out.
	/// </summary>
	public enum SCAppFlowCollectibleEntities
	{
		eSCAppFlowCollectibleEntities_Xp_Bonus = 1,
		eSCAppFlowCollectibleEntities_Cash_Bonus,
		eSCAppFlowCollectibleEntities_StarPiece
	}
}
