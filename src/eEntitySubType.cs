namespace StarChef
{
	/// <summary>
	/// The sub types of the virtual items the shops list: indoor and garden tables, and the gold tables among them.
	/// </summary>
	public enum eEntitySubType
	{
		ECI_UTIL_ITEM_TABLE = 1,
		ECI_UTIL_ITEM_TABLE_GREENHOUSE = 6,
		ECI_CHAR_TABLE_GOLD_STRAIGHT = 10,
		ECI_CHAR_TABLE_GOLD_CURVED = 11,
		ECI_CHAR_GREEN_TABLE_GOLD_STRAIGHT = 12,
		ECI_CHAR_GREEN_TABLE_GOLD_CURVED = 13,
	}
}
