/*
 * Keys for three card anchor points, indexed 0 to 2.
 */
namespace TeenPatti.GameTable.Interface{
	public enum ElementsCardAnchor
	{
		CardAnchor0 = 0,
		CardAnchor1 = 1,
		CardAnchor2 = 2
	}
}
