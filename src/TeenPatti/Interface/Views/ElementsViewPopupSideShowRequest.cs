/*
 * Side show request popup constants, valued 0 through 11 in declared order.
 */
namespace Teenpatti.Interface.Views
{
	public enum ElementsViewPopupSideShowRequest
	{
		ButtonAccept,
		ButtonCancel,
		ButtonClose,
		ElementAvatar,
		ElementBackground,
		ElementFBProfile,
		LabelAccept,
		LabelCancel,
		LabelMessage,
		LabelTitle,
		Line,
		TextureBackground
	}
}
