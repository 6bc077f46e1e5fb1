/*
 * Sale popup constants numbered from zero in declared order, so NewValue is 12 and OldValue is 15.
 */
namespace Teenpatti.Interface.Views
{
	public enum ElementsViewPopupSale
	{
		BackgroundTint,
		ButtonBuy,
		CloseButton,
		ElementPrice,
		ElementTimer,
		GlowEffect,
		GroupChip,
		LabelGet,
		LabelSaleMod,
		LabelSaleType,
		NewChipsIcon,
		NewCoinsIcon,
		NewValue,
		OldChipsIcon,
		OldCoinsIcon,
		OldValue,
		PopupBackground,
		SparkleEffect
	}
}
