/*
 * Keys for a hand group and its three card slots, numbered 0 to 3.
 */
namespace TeenPatti.GameTable.Interface{
	public enum ElementsPlayerHand{
		ElementHandGroup = 0,
		ElementHandCard0 = 1,
		ElementHandCard1 = 2,
		ElementHandCard2 = 3
	}
}
