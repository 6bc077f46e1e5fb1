/*
 * Subview controller that receives one in-app product, wrapped in a data container, as its pack.
 */
using BranoVex.Data;
using BranoVex.Interface;
using BranoVex.InAppPurchase;

namespace TeenPatti.IAP
{
	public interface IControllerSubviewVIPPack :
		IGuiSubViewController, IGuiViewController
	{
		void SetPackData(DataContainer<AppProduct> product);
	}
}
