/*
 * Purchase complete popup constants, valued 0 through 11 in declared order.
 */
namespace Teenpatti.Interface.Views 
{
	public enum ElementsViewPopupPurchaseComplete
	{
		BackgroundImage,
		ButtonClose,
		ButtonPlayNow,
		ChipsIcon,
		CoinsIcon,
		Divider,
		IconTitle,
		LabelBalanceCredited,
		LabelChipsCredited,
		LabelPlayNow,
		LabelTitle,
		TextureBackground
	}
}
