/*
 * Integer constants for the connect view; each member's value is its zero-based position.
 */
namespace Teenpatti.Interface.Views
{
	public enum ElementsViewConnectToFacebook
	{
		ElementConnectFB,
		ElementConnectFBText,
		ElementCopyright,
		ElementFBBanner,
		ElementFBConnectPrize,
		ElementGuestLogin
	}
}
