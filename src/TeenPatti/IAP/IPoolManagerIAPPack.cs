/*
 * Hands out a ControllerDynamicIAP parented to a GUI element; bound to PoolManagerIAPPack.
 */
using CmnTools.Suice;
using BranoVex.Interface;

namespace TeenPatti.IAP
{
	[ImplementedBy(typeof(PoolManagerIAPPack))]
	public interface IPoolManagerIAPPack
	{
		ControllerDynamicIAP GetControllerIAPItem(IGuiElement parent);
	}
}
