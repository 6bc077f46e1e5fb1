/*
 * Gift item pool manager with a method that hands out a controller parented to a given GUI
 * element.
 */
using CmnTools.Suice;
using BranoVex.Interface;
using BranoVex.Interface.PoolManager;

namespace TeenPatti.Gift
{

	[ImplementedBy(typeof(PoolManagerGiftItem))]
	public interface IPoolManagerGiftItem : 
		IPoolManagerItem<IControllerGiftItem>
	{
		IControllerGiftItem GetControllerGiftItem(IGuiElement parent);
	}
}
