// Stand-in for the game's server: the leaderboards, every player the server knows ranked by chips (TOTAL_POINTS), biggest
// pot won or pots won (notes/network.md §3.2).
using System;
using System.Linq;
using TeenPatti.Leaderboard;
using TeenPatti.Network.Packets;

namespace GameServer.Handlers
{
    public class LeaderboardHandler : PacketHandler<CM_REQUEST_LEADERBOARD>
    {
        protected override void Handle(Session session, CM_REQUEST_LEADERBOARD packet)
        {
            Func<Player, long> value = packet.leaderBoardType == LeaderboardType.BIGGEST_POT_WON ? p => p.BiggestPotWon
                : packet.leaderBoardType == LeaderboardType.POTS_WON ? p => p.PotsWon : (Func<Player, long>) (p => p.Chips);
            var ranked = session.Server.Players.All().OrderByDescending(value).Skip(packet.start).Take(packet.end - packet.start);
            session.Send(new SM_RESPONSE_LEADERBOARD
            {
                leaderBoardType = packet.leaderBoardType,
                leaderBoardPlayer = ranked.Select(p => new LeaderBoardPlayer
                {
                    playerName = p.Name, value = value(p), playerId = p.Id, level = PlayerLevel.Of(p), facebookId = p.FacebookId
                }).ToArray()
            });
        }
    }
}
