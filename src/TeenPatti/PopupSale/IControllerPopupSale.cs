/*
 * Sale popup controller set up from a SalePacketData. ControllerPopupSale is the implementation
 * bound through ImplementedBy.
 */
using CmnTools.Suice;
using BranoVex.Animation.Tween;
using BranoVex.Interface.PoolManager;
using BranoVex.Interface;
using BranoVex.Interface.Controller;
using TeenPattiStars.Interface.Views;
using TeenPatti.Network.Packets;

namespace TeenPatti.PopupSale
{
	[ImplementedBy(typeof(ControllerPopupSale))]
	public interface IControllerPopupSale
	{
		void SetupSaleData(SalePacketData sale);
	}
}
