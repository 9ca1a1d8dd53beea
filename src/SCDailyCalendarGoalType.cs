namespace StarChef
{
	/// <summary>
	/// What a chef's challenge day goal asks for: cooked recipes or crops.
	/// </summary>
	public enum SCDailyCalendarGoalType
	{
		eSCGoalTypeRecipe = 1,
		eSCGoalTypeIngredient = 2,
	}
}
