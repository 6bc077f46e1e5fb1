/*
 * Creates a VIP pack subview controller for a GUI view; bound to ProviderVIPPack.
 */
using CmnTools.Suice;
using BranoVex.Interface;
using TeenPatti.IAP;

namespace TeenPatti.IAP
{
	[ImplementedBy(typeof(ProviderVIPPack))]
	public interface IProviderVIPPack
	{
		IControllerSubviewVIPPack CreateVIPPack(IGuiView view);
	}
}
