namespace TeenPatti.Gift
{
	using System;

	/// <summary>
	/// Specify gift purchase failure reasons.
	/// </summary>
	[Serializable]
	public enum GiftPurchaseFailReason
	{
		/// <summary>
		/// Explicit numbers fix each reason's value. Change none of them, and add new ones after 5.
		/// </summary>
		NOT_AT_TABLE = 0,
		INVALID_GIFT_ID = 1,
		TOO_MANY_TARGETS = 2,
		NOT_ENOUGH_CHIPS = 3,
		NOT_ENOUGH_GOLD = 4,
		TOO_LOW_LEVEL = 5
	}
}
