/*
 * Handles gift packets from the server: it keeps the gift templates and passes them to the shop,
 * shows each bought gift on every target seat at the table, and turns chip or gold shortfalls into
 * the shop's insufficient-currency popup.
 */
using System;
using System.Linq;
using CmnTools.Suice;
using BranoVex.Network.Packets;
using BranoVex.Util;
using BranoVex.Util.TaskManager;
using UnityEngine;
using TeenPatti.GameTable.Interface;
using TeenPatti.Gift;
using TeenPatti.Network.Packets;
using TeenPatti.Store;

namespace TeenPatti.Gift
{
	[Singleton]
	public class ServiceGift : IServiceGift
	{
		private readonly IUnityTaskManager taskManager;
		private readonly IControllerGameTable controllerGameTable;
		private readonly IControllerGiftShop controllerGiftShop;

		private IGiftData[] gifts;

		[Inject]
		public ServiceGift(IUnityTaskManager taskManager, IControllerGameTable controllerGameTable, IControllerGiftShop controllerGiftShop)
		{
			this.taskManager = taskManager;
			this.controllerGameTable = controllerGameTable;
			this.controllerGiftShop = controllerGiftShop;
		}

		[PacketListener]
		private void OnReceivedGiftData(SM_GIFT_TEMPLATES giftData)
		{
			// Kept here so that later purchase and gift packets can turn a gift id back into its
			// template.
			gifts = giftData.gifts;
			controllerGiftShop.SetupGiftData(giftData.gifts);
		}

		[PacketListener]
		private void OnGiftPurchaseSuccessfull(SM_BOUGHT_GIFT packet)
		{
			Debug.Log("gift bought: " + packet.gift + " by: " + packet.buyerSeat + " for: " + packet.seatIndexes.PrintToString());
			// The buyer's seat and the remaining duration are passed with every seat, so each
			// recipient shows the same gift.
			Array.ForEach(packet.seatIndexes, seatId => {
				controllerGameTable.SendGiftToPlayer(this.GetGiftData(packet.gift.giftId), packet.buyerSeat, seatId, packet.gift.durationLeft);
			});
			if (packet.notGifted != 0)
            {
				Debug.LogError("#gift " + packet.notGifted + " players were not gifted");
            }
		}

		[PacketListener]
		private void OnGifturchaseFailed(SM_BUY_GIFT_FAILED packet)
		{
			Debug.Log("gift purchase failed: " + packet.giftId + " reason: " + packet.failReason);
			// Only the two currency reasons show a popup; any other reason is only logged.
			switch (packet.failReason)
			{
				case GiftPurchaseFailReason.NOT_ENOUGH_CHIPS:
					controllerGiftShop.ShowNotEnoughCurrency(CostType.CHIPS);
					break;
				case GiftPurchaseFailReason.NOT_ENOUGH_GOLD:
					controllerGiftShop.ShowNotEnoughCurrency(CostType.GOLD);
					break;
			}
		}

		/// <summary>
		/// Uses First, which throws if no template has this id or if no templates have arrived yet.
		/// </summary>
		private IGiftData GetGiftData(int giftId)
		{
			return gifts.First(gift => gift.GetId() == giftId);
		}

		public void SetGift(int seatIndex, int giftId, int durationLeft)
		{
			Debug.Log("#gift setting gift: " + giftId + ", seatId: " + seatIndex + ", durationLeft: " + durationLeft);
			// GetGiftData runs inside the callback handed to ExecuteWhenEnabled, not at the time
			// SetGift is called.
			this.controllerGameTable.ExecuteWhenEnabled(() => {
				controllerGameTable.SetGiftOnPlayer(GetGiftData(giftId), seatIndex, durationLeft);
			});
		}

		public bool IsValidGift(GiftPacketData gift)
		{
			// A gift id of 0 counts as "no gift", the same as a null packet.
			return (gift != null && gift.giftId != 0);
		}
	}
}
