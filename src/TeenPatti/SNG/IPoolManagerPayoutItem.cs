/*
 * Payout group pool manager that hands out a controller parented to a GUI element; bound to
 * PoolManagerPayoutItem.
 */
using CmnTools.Suice;
using BranoVex.Interface;
using BranoVex.Interface.PoolManager;

namespace TeenPatti.SNG
{

	[ImplementedBy(typeof(PoolManagerPayoutItem))]
	public interface IPoolManagerPayoutItem : 
		IPoolManagerItem<IControllerGroupPayout>
	{
		IControllerGroupPayout GetControllerGroupPayout(IGuiElement parent);
	}
}
