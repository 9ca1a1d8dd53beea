namespace StarChef
{
	/// <summary>
	/// Which counter an instant option was used on, as the analytics event reports it.
	/// </summary>
	public static class SCCounterReferenceType
	{
		public const int eSCCounterReferenceTypeWineCounter = 5;
		public const int eSCCounterReferenceTypeKitchenCounter = 6;
	}
}
