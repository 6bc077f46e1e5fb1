/*
 * Popup controller updated with an amount and a product type; bound to ControllerPurchaseComplete.
 */
using CmnTools.Suice;
using BranoVex.Interface;
using BranoVex.Purchase;

namespace TeenPatti.IAP
{
	[ImplementedBy(typeof(ControllerPurchaseComplete))]
	public interface IControllerPurchaseComplete : IGuiPopupController, IGuiViewController
	{
		void Update(long amount, ProductType type);
	}
}
