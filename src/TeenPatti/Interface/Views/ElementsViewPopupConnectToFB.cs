/*
 * Constants for the connect popup, valued 0 to 8, so inserting a member shifts the values of all
 * later ones.
 */
namespace Teenpatti.Interface.Views
{
	public enum ElementsViewPopupConnectToFB
	{
		ButtonClose,
		ElementBackgroundTint,
		ElementConnectFB,
		ElementConnectFBText,
		ElementFBBanner,
		ElementFBConnectPrize,
		ElementLabelTitle,
		ElementMessage,
		PopupBackground
	}
}
