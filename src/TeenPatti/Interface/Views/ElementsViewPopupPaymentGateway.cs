/*
 * Payment gateway popup constants, valued 0 through 9 by declaration position.
 */
namespace Teenpatti.Interface.Views
{
	public enum ElementsViewPopupPaymentGateway
	{
		ButtonConfirm,
		ButtonDeny,
		ElementBackground,
		LabelConfirm,
		LabelDeny,
		LabelMessage,
		LabelTitle,
		Line,
		TextureBackground,
		UniWebView
	}
}
