/*
 * Groups the numeric codes that analytics events report for video ads, chef hat sources and
 * currencies. Every enum here starts at 1, so 0 names no member.
 */
namespace StarChef
{
	/// <summary>
	/// The values the analytics events report.
	/// </summary>
	public class SCEventConstants
	{
		public enum VIDEO_TYPE
		{
			SEG_SUPERSONIC_TYPE = 1,
			SEG_SUPERSONIC_STORE_TYPE
		}

		public enum VIDEO_AD_TYPE
		{
			SEG_CASH_TYPE = 1,
			SEG_COINS_TYPE,
			SEG_GOODIES_TYPE,
			SEG_CHEFHAT_TYPE,
			SEG_RECIPE_TYPE,
			SEG_FARM_ITEMS_TYPE,
			SEG_INGREDIENT_TYPE
		}

		public enum CHEF_HAT_SOURCE
		{
			VIDEO_AD = 1
		}

		public enum CURRENCY
		{
			COINS = 1
		}
	}
}
