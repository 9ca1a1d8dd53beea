/*
 * Plain data for one slot: unlock level and cash, capacities and limits, cook time reductions,
 * servings unlock pricing, and entry and exit regions.
 */
using UnityEngine;

namespace StarChef
{
public class SCSlotInfo 
{
	public uint mInitialCapacity;
	public uint mUnlockLevel;
	public uint mUnlockCash;
	public uint mCookTimeReduction;
	public uint mMaxCapacity;
	public int mServingsUnlockCash;
	public int mServingsUnlockCashIncresePercent;
	public int mCookTimeReductionPercent;
	public uint mMaxLimit;
	public int mEntryRegion;
	public int mExitRegion;
}

}
