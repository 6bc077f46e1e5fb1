/*
 * Read-only description of a gift for display and purchase; only IsLocked can also be set.
 */
using TeenPatti.Store;

namespace TeenPatti.Gift
{
	public interface IGiftData
	{
		bool IsFeatured { get; }
		bool IsLocked{ get; set; }
		string GetSpriteName();
		int GetId();
		string GetName();
		int GetRequiredLevel();
		int GetCost();
		CostType GetCostType();
		GiftCategory GetGiftCategory();
		short GetDisplayOrder();
		byte GetVersion();
	}
}
