/*
 * Seven VIP pack constants, valued 0 through 6 by position.
 */
namespace Teenpatti.Interface.Views
{
	public enum ElementsVipPack
	{
		Background,
		ElementPackPrice,
		ElementPackValue,
		ElementSaleValue,
		ElementVIP,
		GroupBestSeller,
		GroupSale
	}
}
