namespace StarChef
{
	/// <summary>
	/// The kind of a decorative item (its sub type in the virtual-items config).
	/// </summary>
	public enum SCDecorativeSubTypes
	{
		eDecorativeSign = 1,
		eDecorativeDiningTable,
		eDecorativePlant,
		eDecorativeServingCounter,
		eDecorativeStoveFire,
		eDecorativeChristmasTree,
		eDecorativeChristmasLights,
		eDecorativeSantaHat,
		eDecorativeChristmasBauble,
		eDecorativeChristmasWreath,
		eDecorativeChristmasGiftWrap,
		eDecorativeChristmasSnow,
		eDecorativeChristmasToppers,
		eDecorativeChristmasGarland,
		eDecorativeChristmasReindeerPuppet,
		eDecorativeChristmasSnowman
	}
}
