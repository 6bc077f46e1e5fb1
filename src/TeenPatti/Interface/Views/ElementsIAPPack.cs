/*
 * In-app pack elements: button, price and value, VIP marker, and the best-seller and sale banners,
 * labels and groups.
 */
using System;

namespace Teenpatti.Interface.Views
{
	[Serializable]
	public enum ElementsIAPPack
	{
		ElementBestSellerBanner = 0,
		ElementBestSellerLabel = 1,
		ElementButton = 2,
		ElementPackPrice = 3,
		ElementPackValue = 4,
		ElementSaleBanner = 5,
		ElementSaleValue = 6,
		ElementVIP = 7,
		GroupBestSeller = 8,
		GroupSale = 9
	}
}
