namespace StarChef
{
	/// <summary>
	/// The kinds of restaurant staff among the actors (their sub type).
	/// </summary>
	public enum SCActorTypes
	{
		eSCActorTypeCook = 1,
		eSCActorTypeWaiter,
		eSCActorTypePartTimeCook,
		eSCActorTypeMiniAssistant,
		eSCActorTypeVehicle,
	}
}
