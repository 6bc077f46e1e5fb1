// Stand-in for the game's server: tables per game type and limit, filled with bot seats; joining and leaving.
using System;
using System.Collections.Generic;
using BranoVex.Network.Packets;
using BranoVex.State;
using GameServer.Handlers;
using TeenPatti.Game;
using TeenPatti.Network.Packets;
using TeenPatti.Table;

namespace GameServer
{
    public class Seat
    {
        public byte Index;
        public Player Player;
        /// <summary>Null for a bot.</summary>
        public Session Session;
        public Hand Hand;
        public bool Playing, Folded, Seen, AskedSideShow;
        public int Turns;

        public bool IsBot
        {
            get { return Session == null; }
        }

        public bool Active
        {
            get { return Playing && !Folded; }
        }

        public TableSeatPacketData ToPacket()
        {
            var info = Login.PlayerInfo(Player);
            return new TableSeatPacketData
            {
                seatIndex = Index, displayName = Player.Name, playerInfo = info.info, playerStats = info.stats,
                gift = new GiftPacketData(), facebookUserId = ""
            };
        }
    }

    public class TableStore
    {
        private static readonly string[] BotNames = { "Amit", "Priya", "Rahul", "Neha", "Vikram", "Sneha", "Arjun", "Kavya" };
        private readonly Server server;
        private readonly ServerSettings settings;
        private readonly List<Table> tables = new List<Table>();
        private readonly Random random;
        private long nextBotId = 1, nextGameId = 1;

        public TableStore(Server server, ServerSettings settings)
        {
            this.server = server;
            this.settings = settings;
            random = settings.Seed != 0 ? new Random(settings.Seed) : new Random();
        }

        public long NextGameId()
        {
            return nextGameId++;
        }

        public Table Find(Session session)
        {
            return tables.Find(t => t.SeatOf(session) != null);
        }

        /// <summary>CM_REQUEST_JOIN_GAME: the first table of that type and limit with a free seat, or a new one with bots.</summary>
        public void Join(Session session, TeenPattiGameType type, bool limited)
        {
            if (SitAndGo.Of(server).Find(session.Player) != null)
            {
                session.Send(new SM_JOIN_GAME_FAILED { reason = JoinGameFailReason.IN_SNG_WAITING });
                return;
            }
            Leave(session);
            var config = Table.NewConfig(type, limited, settings);
            if (session.Player.Chips < config.boot)
            {
                session.Send(new SM_JOIN_GAME_FAILED { reason = JoinGameFailReason.NOT_ENOUGH_CHIPS });
                return;
            }
            var table = tables.Find(t => t.Listed && t.Type == type && t.Config.isLimited == limited && t.FreeSeat() >= 0);
            if (table == null)
            {
                table = Open(type, config, settings.BotsPerTable);
            }
            table.Seat(session);
        }

        public Table Find(Player player)
        {
            return tables.Find(t => Array.Exists(t.Seats, s => s != null && s.Player == player));
        }

        /// <summary>A new table of that type and limit with this player (not connected) seated like a bot in seat 0, and bots.</summary>
        public Table Open(TeenPattiGameType type, bool limited, Player player, int bots)
        {
            var table = Open(type, Table.NewConfig(type, limited, settings), bots);
            table.Listed = false;
            table.Seats[0] = new Seat { Index = 0, Player = player };
            return table;
        }

        /// <summary>A new table with bots (50 boots each) from seat 1 on.</summary>
        public Table Open(TeenPattiGameType type, TeenpattiGameConfig config, int bots)
        {
            var table = new Table(this, server, settings, tables.Count + 1, type, config, random);
            for (byte i = 1; i <= bots; i++)
            {
                table.Seats[i] = new Seat { Index = i, Player = NewBot(1 + i, 50 * config.boot) };
            }
            tables.Add(table);
            return table;
        }

        public Player NewBot(int avatarId, long chips)
        {
            var bot = new Player { Id = nextBotId++, AvatarId = avatarId, Chips = chips };
            bot.Name = BotNames[(int) ((bot.Id - 1) % BotNames.Length)];
            return bot;
        }

        /// <summary>CM_LEAVE_TABLE or a closed connection.</summary>
        public void Leave(Session session)
        {
            var table = Find(session);
            if (table != null)
            {
                table.Leave(table.SeatOf(session));
            }
        }
    }

    public partial class Table
    {
        public const int SeatCount = 5;
        public readonly long Id;
        public readonly TeenPattiGameType Type;
        public readonly TeenpattiGameConfig Config;
        public readonly Seat[] Seats = new Seat[SeatCount];
        public TableState State = TableState.WAITING_FOR_PLAYERS;
        /// <summary>Quick play seats players only at listed tables (not at private tables, tournaments or a known player's own).</summary>
        public bool Listed = true;
        /// <summary>Above 0 at a tournament table: its SNG template; the bots' chips are not topped up there.</summary>
        public int SngTemplateId;
        /// <summary>Called when a seat has left, and after each round's result before the next one is counted down.</summary>
        public Action<Seat> Left;
        public Action RoundOver;

        private readonly TableStore store;
        private readonly Server server;
        private readonly ServerSettings settings;
        private readonly Random random;
        private readonly string name;

        public Table(TableStore store, Server server, ServerSettings settings, long id, TeenPattiGameType type, TeenpattiGameConfig config, Random random)
        {
            this.store = store;
            this.server = server;
            this.settings = settings;
            this.random = random;
            Id = id;
            Type = type;
            Config = config;
            name = "Table " + id;
        }

        /// <summary>Limit tables: boot 100, capped bets and pot. No-limit tables: boot 1000 and all-in.</summary>
        public static TeenpattiGameConfig NewConfig(TeenPattiGameType type, bool limited, ServerSettings settings)
        {
            var boot = limited ? 100 : 1000;
            return new TeenpattiGameConfig
            {
                boot = boot, minBet = boot, actionTime = settings.ActionTimeMs, firstTurnDelay = settings.FirstTurnDelayMs,
                sideShowTime = settings.SideShowTimeMs, isLimited = limited, blindRounds = 4,
                maxBet = limited ? boot * 128 : boot * 1000, potLimit = limited ? boot * 1024 : boot * 100000, allInEnabled = !limited
            };
        }

        public int FreeSeat()
        {
            return Array.FindIndex(Seats, s => s == null);
        }

        public Seat SeatOf(Session session)
        {
            return Array.Find(Seats, s => s != null && s.Session == session);
        }

        private bool HasHumans()
        {
            return Array.Exists(Seats, s => s != null && !s.IsBot);
        }

        /// <summary>TABLE state, the table info, the countdown when no round runs; the others see the new seat.</summary>
        public void Seat(Session session)
        {
            var seat = new Seat { Index = (byte) FreeSeat(), Player = session.Player, Session = session };
            Seats[seat.Index] = seat;
            if (gameId == 0 && State == TableState.WAITING_FOR_PLAYERS)
            {
                State = TableState.STARTING_GAME;
                server.After(settings.StartDelayMs, StartRound);
            }
            var seats = new List<TableSeatPacketData>();
            foreach (var s in Seats)
            {
                if (s != null)
                {
                    seats.Add(s.ToPacket());
                }
            }
            session.Send(
                new SM_GAME_STATE_UPDATE { gameState = GameState.TABLE },
                new SM_TABLE_INFO
                {
                    id = Id, name = name, seats = seats.ToArray(), tableState = State, config = Config,
                    dealer = new DealerPacketData { dealerId = 1 }, gameType = Type, sngTemplateId = SngTemplateId
                });
            if (State == TableState.STARTING_GAME)
            {
                session.Send(new SM_TABLE_UPDATE_INFO { tableState = State, startGameTimeMs = settings.StartDelayMs });
            }
            SendOthers(seat, new SM_NEW_TABLE_SEAT { tableSeat = seat.ToPacket() });
            server.Write(session.Player.Name + " sits at " + name + " (" + Type + ") in seat " + seat.Index);
        }

        public void Leave(Seat seat)
        {
            if (seat.Active && gameId != 0)
            {
                Fold(seat, false);
            }
            Seats[seat.Index] = null;
            SendOthers(seat, new SM_REMOVE_TABLE_SEAT { seatIndex = seat.Index });
            if (!seat.IsBot)
            {
                seat.Session.Send(new SM_GAME_STATE_UPDATE { gameState = GameState.LOBBY });
            }
            if (Left != null)
            {
                Left(seat);
            }
            if (!HasHumans())
            {
                gameId = 0;
                turn++;
                State = TableState.WAITING_FOR_PLAYERS;
            }
            else if (gameId != 0 && ActiveCount() == 1)
            {
                Finish(null);
            }
            else if (gameId != 0 && current == seat)
            {
                NextTurn(seat);
            }
        }

        private void Send(params Packet[] packets)
        {
            SendOthers(null, packets);
        }

        private void SendOthers(Seat except, params Packet[] packets)
        {
            foreach (var s in Seats)
            {
                if (s != null && !s.IsBot && s != except)
                {
                    s.Session.Send(packets);
                }
            }
        }
    }
}
