// Stand-in for the game's server: a player's profile by id (any player who has logged in, or a bot at a table of a
// logged-in one) and abuse reports, which are only logged (notes/network.md §3.2).
using System.Linq;
using TeenPatti.Network.Packets;

namespace GameServer.Handlers
{
    public class ProfileRequestHandler : PacketHandler<CM_PROFILE_REQUEST>
    {
        protected override void Handle(Session session, CM_PROFILE_REQUEST packet)
        {
            var server = session.Server;
            var player = server.Players.Find(packet.uniqueId) ?? server.Sessions.Select(s => server.Tables.Find(s))
                .Where(t => t != null).SelectMany(t => t.Seats).Where(s => s != null && s.IsBot)
                .Select(s => s.Player).FirstOrDefault(p => p.Id == packet.uniqueId);
            if (player == null)
            {
                return;
            }
            var info = Login.PlayerInfo(player);
            session.Send(new SM_PROFILE_RESPONSE
            {
                uniqueId = player.Id, name = player.Name, regDate = player.RegistrationDate, avatarId = player.AvatarId,
                playerStats = info.stats, vipBadge = player.Vip, exp = player.Exp, fbId = ""
            });
        }
    }

    public class ReportAbuseHandler : PacketHandler<CM_REPORT_ABUSE>
    {
        protected override void Handle(Session session, CM_REPORT_ABUSE packet)
        {
            session.Server.Write(session.Player.Name + " reports player " + packet.abuserPlayerId);
        }
    }
}
