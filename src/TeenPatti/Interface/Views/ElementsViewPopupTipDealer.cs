/*
 * Tip dealer popup constants, numbered from zero in declared order.
 */
namespace Teenpatti.Interface.Views
{
	public enum ElementsViewPopupTipDealer
	{
		ButtonCancel,
		ButtonClose,
		ButtonTip,
		ElementBackground,
		ElementBootValue,
		ElementDealerAvatar,
		ElementDealerName,
		ElementDealingSince,
		/// <summary>
		/// ElementDecreaseBet is 8 and ElementIncreaseBet is 9.
		/// </summary>
		ElementDecreaseBet,
		ElementIncreaseBet,
		ElementTipAmount,
		LabelCancel,
		LabelTip,
		LabelTitle,
		Line,
		TextureBackground
	}
}
