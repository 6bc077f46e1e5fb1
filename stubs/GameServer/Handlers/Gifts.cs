// Stand-in for the game's server: buying gifts at a table (notes/network.md §3.2): for one seat, several or oneself,
// the price times the seats in chips or gold, the level the template asks for; the whole table sees the gift.
using System;
using System.Linq;
using TeenPatti.Gift;
using TeenPatti.Network.Packets;
using TeenPatti.Store;

namespace GameServer.Handlers
{
    public class BuyGiftHandler : PacketHandler<CM_BUY_GIFT>
    {
        public const int DurationSeconds = 60;

        protected override void Handle(Session session, CM_BUY_GIFT packet)
        {
            var table = session.Server.Tables.Find(session);
            var gift = Array.Find(Catalog.Gifts().gifts, g => g.Id == packet.giftId);
            var player = session.Player;
            var cost = gift == null ? 0 : (long) gift.Cost * packet.targetSeats.Length;
            GiftPurchaseFailReason? fail = table == null ? GiftPurchaseFailReason.NOT_AT_TABLE
                : gift == null ? GiftPurchaseFailReason.INVALID_GIFT_ID
                : packet.targetSeats.Length > GameServer.Table.SeatCount ? GiftPurchaseFailReason.TOO_MANY_TARGETS
                : PlayerLevel.Of(player) < gift.RequiredLevel ? GiftPurchaseFailReason.TOO_LOW_LEVEL
                : gift.CostType == CostType.GOLD ? (cost > player.Gold ? GiftPurchaseFailReason.NOT_ENOUGH_GOLD : (GiftPurchaseFailReason?) null)
                : cost > player.Chips ? GiftPurchaseFailReason.NOT_ENOUGH_CHIPS : (GiftPurchaseFailReason?) null;
            if (fail != null)
            {
                session.Send(new SM_BUY_GIFT_FAILED { giftId = packet.giftId, failReason = fail.Value });
                return;
            }
            table.Gift(table.SeatOf(session), gift, packet.targetSeats);
        }
    }

    public static class PlayerLevel
    {
        public static int Of(Player player)
        {
            return Catalog.Levels().Levels.Last(l => l.Exp <= player.Exp).Level;
        }
    }
}

namespace GameServer
{
    public partial class Table
    {
        /// <summary>Only the seats someone sits in get the gift and are paid for; notGifted counts the others.</summary>
        public void Gift(Seat buyer, GiftTemplatePacketData gift, byte[] targets)
        {
            var seats = targets.Where(i => i < SeatCount && Seats[i] != null).Distinct().ToArray();
            Charge(buyer, (long) gift.Cost * seats.Length, gift.CostType == TeenPatti.Store.CostType.GOLD);
            Send(new SM_BOUGHT_GIFT
            {
                gift = new GiftPacketData { giftId = gift.Id, durationLeft = Handlers.BuyGiftHandler.DurationSeconds },
                seatIndexes = seats, buyerSeat = buyer.Index, notGifted = targets.Length - seats.Length
            });
            server.Write(buyer.Player.Name + " gives " + gift.Name + " to seats " + string.Join(",", seats));
        }
    }
}
