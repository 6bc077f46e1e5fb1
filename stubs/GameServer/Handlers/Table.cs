// Stand-in for the game's server: joining and leaving tables and the players' moves in a round (notes/network.md §4, 10-12).
using TeenPatti.Network.Packets;

namespace GameServer.Handlers
{
    public class JoinGameHandler : PacketHandler<CM_REQUEST_JOIN_GAME>
    {
        protected override void Handle(Session session, CM_REQUEST_JOIN_GAME packet)
        {
            session.Server.Tables.Join(session, packet.gameType, packet.limitTable);
        }
    }

    public class LeaveTableHandler : PacketHandler<CM_LEAVE_TABLE>
    {
        protected override void Handle(Session session, CM_LEAVE_TABLE packet)
        {
            session.Server.Tables.Leave(session);
        }
    }

    /// <summary>The moves name no seat: they act for the sender's seat at its table (the gameId is not checked).</summary>
    public abstract class MoveHandler<T> : PacketHandler<T> where T : BranoVex.Network.Packets.Packet
    {
        protected override void Handle(Session session, T packet)
        {
            var table = session.Server.Tables.Find(session);
            if (table != null)
            {
                Move(table, session, packet);
            }
        }

        protected abstract void Move(GameServer.Table table, Session session, T packet);
    }

    public class SeeCardsHandler : MoveHandler<CM_SEE_CARDS>
    {
        protected override void Move(GameServer.Table table, Session session, CM_SEE_CARDS packet)
        {
            table.See(session);
        }
    }

    public class BetHandler : MoveHandler<CM_BET>
    {
        protected override void Move(GameServer.Table table, Session session, CM_BET packet)
        {
            table.Bet(session, packet.amount);
        }
    }

    public class FoldHandler : MoveHandler<CM_FOLD>
    {
        protected override void Move(GameServer.Table table, Session session, CM_FOLD packet)
        {
            table.Fold(session);
        }
    }

    public class ShowHandler : MoveHandler<CM_SHOW>
    {
        protected override void Move(GameServer.Table table, Session session, CM_SHOW packet)
        {
            table.Show(session);
        }
    }

    public class SideShowHandler : MoveHandler<CM_SIDE_SHOW>
    {
        protected override void Move(GameServer.Table table, Session session, CM_SIDE_SHOW packet)
        {
            table.SideShow(session);
        }
    }

    public class SideShowResponseHandler : MoveHandler<CM_SIDE_SHOW_RESPONSE>
    {
        protected override void Move(GameServer.Table table, Session session, CM_SIDE_SHOW_RESPONSE packet)
        {
            table.SideShowAnswer(session, packet.accepted);
        }
    }
}
