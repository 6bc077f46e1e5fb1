/*
 * Constants for the gifts shop view, valued by zero-based declaration order.
 */
namespace Teenpatti.Interface.Views
{
	public enum ElementsViewGiftsShop
	{
		Body,
		ButtonClose,
		ButtonGiftToPlayer,
		ButtonGiftToTable,
		ButtonBuyForMyself,
		ElementHeader,
		/// <summary>
		/// The four header buttons hold consecutive values 6 through 9.
		/// </summary>
		ElementHeaderButton0,
		ElementHeaderButton1,
		ElementHeaderButton2,
		ElementHeaderButton3,
		ElementScrollPanel,
		ElementTabs,
		LabelGiftToPlayer,
		LabelGiftToTable,
		LabelSubTitle,
		LabelTitle,
		ScrollContent,
		ShopBackground
	}
}
