/*
 * Constants for the IAP popup, valued by zero-based declaration order.
 */
namespace Teenpatti.Interface.Views
{
	public enum ElementsViewPopupIAP
	{
		Body,
		BonusCode,
		ElementButtonCancel,
		ElementButtonTint,
		ElementFreeChips,
		ElementHeader,
		ElementHeaderButton0,
		ElementHeaderButton1,
		ElementScrollPanelChips,
		ElementScrollPanelCoins,
		ElementTabs,
		FreeChipsButton,
		GroupChips,
		GroupCoins,
		ScrollContentChips,
		ScrollContentCoins,
		ShopBackground,
		/// <summary>
		/// The four pack members hold consecutive values 17 through 20.
		/// </summary>
		VipPackChipsLeft,
		VipPackChipsRight,
		VipPackCoinsLeft,
		VipPackCoinsRight,
        /// <summary>
        /// Last member, so its value is 21.
        /// </summary>
        WatchVideoButton
    }
}
