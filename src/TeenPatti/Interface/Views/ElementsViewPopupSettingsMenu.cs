/*
 * Settings menu popup constants, valued by zero-based declaration order.
 */
namespace Teenpatti.Interface.Views
{
	public enum ElementsViewPopupSettingsMenu
	{
		ButtonHelp,
		ButtonLogout,
		ButtonSupport,
		ElementBackground,
		ElementButtonClose,
		ElementButtonTint,
		ElementConnectFB,
		ElementConnectFBText,
		ElementFBBanner,
		ElementFBConnectPrize,
		OffState,
		OffStatePosition,
		OnState,
		OnStatePosition,
		/// <summary>
		/// The four toggles hold consecutive values 14 through 17.
		/// </summary>
		ToggleChat,
		TogglePersonalization,
		ToggleSound,
		ToggleVibrate
	}
}
