// Stand-in for the game's server: tipping the dealer (notes/network.md §3.2): the chips go, the table sees who tipped.
using TeenPatti.Network.Packets;

namespace GameServer.Handlers
{
    public class TipDealerHandler : MoveHandler<CM_TIP_DEALER>
    {
        protected override void Move(GameServer.Table table, Session session, CM_TIP_DEALER packet)
        {
            var seat = table.SeatOf(session);
            if (packet.amount <= 0 || packet.amount > seat.Player.Chips)
            {
                session.Send(new SM_TIP_DEALER_FAILED());
                return;
            }
            table.Charge(seat, packet.amount, false);
            table.SendAll(new SM_PLAYER_TIPPED_DEALER { seatIndex = seat.Index, amount = packet.amount });
            session.Server.Write(seat.Player.Name + " tips the dealer " + packet.amount);
        }
    }
}

namespace GameServer
{
    public partial class Table
    {
        public void SendAll(params BranoVex.Network.Packets.Packet[] packets)
        {
            Send(packets);
        }

        /// <summary>Takes chips (the table sees the seat's new stack) or gold from the seat's player; the player gets the balance.</summary>
        public void Charge(Seat seat, long amount, bool gold)
        {
            if (gold)
            {
                Handlers.Store.Credit(seat.Session, TeenPatti.Store.CostType.GOLD, -amount);
                return;
            }
            seat.Player.Chips -= amount;
            Send(new SM_PLAYER_AT_TABLE_CHIPS_UPDATED { seatId = seat.Index, chips = seat.Player.Chips });
            seat.Session.Send(new SM_CHIPS_UPDATED { chips = seat.Player.Chips });
        }
    }
}
