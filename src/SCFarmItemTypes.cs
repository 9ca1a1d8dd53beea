namespace StarChef
{
	/// <summary>
	/// The sub types of the backyard's farm items: soil (bought with coins, up to a level's limit),
	/// farm tables, composters, fruit trees and decoration items (bought with goodies).
	/// </summary>
	public enum SCFarmItemTypes
	{
		eSCFarmItemTypeSoil = 1,
		eSCFarmItemTypeFarmTable,
		eSCFarmItemTypeComposter,
		eSCFarmItemTypeFruitTree,
		eSCFarmItemTypeDecorationItem,
	}
}
