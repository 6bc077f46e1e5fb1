// Stand-in for the game's server: sit-and-go tournaments. Joining charges the buy-in and fee and lists the waiting
// players, filled up with bots; a full list starts the tournament table, where each player plays with the buy-in as
// table chips and the boot doubles after every round. A seat that can no longer pay the next boot leaves with its
// position (the last one left is first) and the prize its place earns; cancelling the wait refunds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using TeenPatti.Game.Sng;
using TeenPatti.Network.Packets;
using TeenPatti.Store;

namespace GameServer.Handlers
{
    public class JoinSngHandler : PacketHandler<CM_JOIN_SNG>
    {
        protected override void Handle(Session session, CM_JOIN_SNG packet)
        {
            SitAndGo.Of(session.Server).Join(session, packet.sngTemplateId);
        }
    }

    public class CancelSngJoinHandler : PacketHandler<CM_CANCEL_SNG_JOIN>
    {
        protected override void Handle(Session session, CM_CANCEL_SNG_JOIN packet)
        {
            SitAndGo.Of(session.Server).Cancel(session);
        }
    }

    public class Tournament
    {
        public SngTemplatePD Template;
        /// <summary>The players still in, in joining order.</summary>
        public readonly List<Player> Players = new List<Player>();
        /// <summary>The human players' sessions and, once the table runs, their chips outside it.</summary>
        public readonly Dictionary<Player, Session> Sessions = new Dictionary<Player, Session>();
        public readonly Dictionary<Player, long> Held = new Dictionary<Player, long>();
        /// <summary>Null while waiting.</summary>
        public Table Table;
    }

    public class SitAndGo
    {
        private static readonly ConditionalWeakTable<Server, SitAndGo> Servers = new ConditionalWeakTable<Server, SitAndGo>();
        private readonly Server server;
        private readonly List<Tournament> tournaments = new List<Tournament>();

        private SitAndGo(Server server)
        {
            this.server = server;
        }

        public static SitAndGo Of(Server server)
        {
            return Servers.GetValue(server, s => new SitAndGo(s));
        }

        public Tournament Find(Player player)
        {
            return tournaments.Find(t => t.Players.Contains(player));
        }

        public void Join(Session session, int templateId)
        {
            var template = Catalog.Sng().templates.FirstOrDefault(t => t.id == templateId);
            var player = session.Player;
            var gold = template != null && template.buyInType == CostType.GOLD;
            var reason = template == null ? SngJoinFailReason.INVALID_TEMPLATE_ID
                : Find(player) != null ? SngJoinFailReason.ALREADY_IN_SNG
                : server.Tables.Find(session) != null ? SngJoinFailReason.AT_TABLE
                : (gold ? player.Gold : player.Chips) < template.GetTotalPlayerCost()
                    ? (gold ? SngJoinFailReason.NOT_ENOUGH_GOLD : SngJoinFailReason.NOT_ENOUGH_CHIPS)
                : (SngJoinFailReason?) null;
            if (reason.HasValue)
            {
                session.Send(new SM_JOIN_SNG_FAILED { reason = reason.Value });
                return;
            }
            Store.Credit(session, template.buyInType, -template.GetTotalPlayerCost());
            var tournament = tournaments.Find(t => t.Table == null && t.Template.id == templateId);
            if (tournament == null)
            {
                tournament = new Tournament { Template = template };
                tournaments.Add(tournament);
                server.After(server.Settings.SngBotJoinMs, () => AddBot(tournament));
            }
            tournament.Players.Add(player);
            tournament.Sessions[player] = session;
            server.Write(player.Name + " waits for SNG " + templateId);
            SendWaiting(tournament);
        }

        /// <summary>Leaves the waiting list with the cost refunded.</summary>
        public void Cancel(Session session)
        {
            var tournament = Find(session.Player);
            if (tournament != null && tournament.Table == null)
            {
                Drop(tournament, session.Player);
                session.Send(new SM_CURRENT_PLAYER_REMOVED_FROM_SNG { reason = SngRemovedFromWaitingReason.CANCELLED });
                SendWaiting(tournament);
            }
        }

        private void Drop(Tournament tournament, Player player)
        {
            Store.Credit(tournament.Sessions[player], tournament.Template.buyInType, tournament.Template.GetTotalPlayerCost());
            tournament.Players.Remove(player);
            tournament.Sessions.Remove(player);
            if (tournament.Sessions.Count == 0)
            {
                tournaments.Remove(tournament);
            }
        }

        private void SendWaiting(Tournament tournament)
        {
            var players = tournament.Players
                .Select(p => new SngWaitingPlayerInfo { playerId = p.Id, userName = p.Name, avatarId = p.AvatarId }).ToArray();
            foreach (var session in tournament.Sessions.Values)
            {
                session.Send(new SM_SNG_WAITING { sngTemplate = tournament.Template, players = players });
            }
        }

        /// <summary>Players who went away are dropped (refunded) first; a full list starts the table.</summary>
        private void AddBot(Tournament tournament)
        {
            foreach (var gone in tournament.Sessions.Where(e => e.Value.Closed).Select(e => e.Key).ToList())
            {
                Drop(tournament, gone);
            }
            if (!tournaments.Contains(tournament))
            {
                return;
            }
            var count = tournament.Players.Count;
            tournament.Players.Add(server.Tables.NewBot(2 + count % 5, 0));
            SendWaiting(tournament);
            if (tournament.Players.Count < tournament.Template.playerCnt)
            {
                server.After(server.Settings.SngBotJoinMs, () => AddBot(tournament));
            }
            else
            {
                Start(tournament);
            }
        }

        /// <summary>The boot is a fifth of the buy-in; limit tables cap the bets as quick-play ones do.</summary>
        private void Start(Tournament tournament)
        {
            var template = tournament.Template;
            var settings = server.Settings;
            var boot = (int) Math.Max(1, template.buyInValue / 5);
            var config = new TeenpattiGameConfig
            {
                boot = boot, minBet = boot, actionTime = settings.ActionTimeMs, firstTurnDelay = settings.FirstTurnDelayMs,
                sideShowTime = settings.SideShowTimeMs, isLimited = template.limitedTable, blindRounds = 4,
                maxBet = template.limitedTable ? boot * 128 : template.GetTotalWinningAmount(),
                potLimit = template.limitedTable ? boot * 1024 : template.GetTotalWinningAmount(), allInEnabled = !template.limitedTable
            };
            var table = server.Tables.Open(template.gameType, config, 0);
            table.Listed = false;
            table.SngTemplateId = template.id;
            table.Left = seat => Out(tournament, seat);
            table.RoundOver = () => Eliminate(tournament);
            tournament.Table = table;
            for (byte i = 0; i < tournament.Players.Count; i++)
            {
                var player = tournament.Players[i];
                if (!tournament.Sessions.ContainsKey(player))
                {
                    player.Chips = template.buyInValue;
                    table.Seats[i] = new Seat { Index = i, Player = player };
                }
            }
            foreach (var entry in tournament.Sessions)
            {
                tournament.Held[entry.Key] = entry.Key.Chips;
                entry.Key.Chips = template.buyInValue;
                table.Seat(entry.Value);
            }
            server.Write("SNG " + template.id + " starts at table " + table.Id);
        }

        /// <summary>
        /// The boot doubles for the next round, as a tournament's stakes rise; those who cannot pay it leave, fewest
        /// chips first, until one is left: the winner.
        /// </summary>
        private void Eliminate(Tournament tournament)
        {
            var table = tournament.Table;
            var config = table.Config;
            config.boot *= 2;
            config.minBet = config.boot;
            foreach (var seat in table.Seats.Where(s => s != null && s.Player.Chips < config.boot).OrderBy(s => s.Player.Chips).ToList())
            {
                if (table.Seats.Count(s => s != null) > 1)
                {
                    table.Leave(seat);
                }
            }
            var left = table.Seats.Where(s => s != null).ToList();
            if (left.Count == 1)
            {
                table.Leave(left[0]);
                return;
            }
            foreach (var seat in left.Where(s => !s.IsBot))
            {
                seat.Session.Send(new SM_GAME_CONFIG_UPDATE { config = config });
            }
        }

        /// <summary>A seat leaving takes the last place still open; a player gets the chips back from outside the table and the prize.</summary>
        private void Out(Tournament tournament, Seat seat)
        {
            var player = seat.Player;
            var position = tournament.Players.Count;
            if (!tournament.Players.Remove(player))
            {
                return;
            }
            Session session;
            if (tournament.Sessions.TryGetValue(player, out session))
            {
                var template = tournament.Template;
                var prize = position <= template.winnerRewards.Length ? template.winnerRewards[position - 1] * template.GetTotalWinningAmount() / 100 : 0;
                player.Chips = tournament.Held[player];
                Store.Credit(session, CostType.CHIPS, template.buyInType == CostType.CHIPS ? prize : 0);
                if (template.buyInType == CostType.GOLD)
                {
                    Store.Credit(session, CostType.GOLD, prize);
                }
                session.Send(new SM_SNG_RESULT { position = (byte) position, rewardType = template.buyInType, rewardValue = prize });
                tournament.Sessions.Remove(player);
                server.Write(player.Name + " finishes SNG " + template.id + " in place " + position + " (" + prize + ")");
            }
            if (tournament.Sessions.Count == 0)
            {
                tournaments.Remove(tournament);
            }
        }
    }
}
