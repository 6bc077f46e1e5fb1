/*
 * Controller for one pooled gift entry. It shows a gift's sprite, price, cost type, lock and
 * selection state. It reports selection through a registered callback that receives the item
 * itself.
 */
using CmnTools.Suice;
using BranoVex.Interface;
using System;
using TeenPatti.Store;

namespace TeenPatti.Gift
{
	public interface IControllerGiftItem : IGuiPoolItemController, IGuiViewController
	{
		int GetGiftId();
		bool IsSelected { set; get; }
		long GiftPrice { get; set; }
		bool GiftLocked { get; set; }
		void SetGiftSprite(String spriteName);
		CostType GiftPriceType { get; set; }
		void SetGift(IGiftData gift);
		void OnSelectedCallback(Action<IControllerGiftItem> onSelected);
	}
}
