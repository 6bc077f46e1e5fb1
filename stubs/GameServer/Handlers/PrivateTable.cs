// Stand-in for the game's server: a private table of the chosen template (its boot, bets, pot limit and blind rounds),
// type (Royal deals the Royal game, normal and fair deal the classic one) and speed (a fast table halves the time to act),
// with bots in the other seats. Quick play never seats anybody there.
using System.Linq;
using TeenPatti.Game;
using TeenPatti.Network.Packets;
using TeenPatti.Table;

namespace GameServer.Handlers
{
    public class CreatePrivateTableHandler : PacketHandler<CM_CREATE_PRIVATE_TABLE>
    {
        protected override void Handle(Session session, CM_CREATE_PRIVATE_TABLE packet)
        {
            var server = session.Server;
            var settings = server.Settings;
            var template = Catalog.PrivateTables().tables.FirstOrDefault(t => t.Id == packet.tableConfigTemplate);
            var reason = SitAndGo.Of(server).Find(session.Player) != null ? JoinGameFailReason.IN_SNG_WAITING
                : template == null || session.Player.Chips < template.PotLimit ? JoinGameFailReason.NOT_ENOUGH_CHIPS
                : (JoinGameFailReason?) null;
            if (reason.HasValue)
            {
                session.Send(new SM_JOIN_GAME_FAILED { reason = reason.Value });
                return;
            }
            server.Tables.Leave(session);
            var config = new TeenpattiGameConfig
            {
                boot = template.Boot, minBet = template.MinBet, maxBet = template.MaxBet, potLimit = template.PotLimit,
                blindRounds = template.BlindRounds, isLimited = packet.isLimitedTable, allInEnabled = !packet.isLimitedTable,
                actionTime = packet.isFastTable ? settings.ActionTimeMs / 2 : settings.ActionTimeMs,
                firstTurnDelay = settings.FirstTurnDelayMs, sideShowTime = settings.SideShowTimeMs
            };
            var type = packet.privateTableType == PrivateTableType.ROYAL ? TeenPattiGameType.ROYAL_TEENPATTI : TeenPattiGameType.TEENPATTI;
            var table = server.Tables.Open(type, config, settings.BotsPerTable);
            table.Listed = false;
            server.Write(session.Player.Name + " creates a private " + packet.privateTableType + " table, template " + template.Id
                + (packet.isFastTable ? ", fast" : "") + (packet.isLimitedTable ? "" : ", no limit"));
            table.Seat(session);
        }
    }
}
