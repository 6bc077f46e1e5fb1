/*
 * Gift price currency; explicit values 0 and 1 fix the numbers whatever the member order.
 */
namespace TeenPatti.Gift
{
	using System;

	[Serializable]
	public enum GiftPriceType
	{
		Chips = 0,

		Coins = 1
	}
}
