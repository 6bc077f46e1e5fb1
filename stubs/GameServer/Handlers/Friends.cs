// Stand-in for the game's server: friends, joining a friend's table, game requests and the friend to play with
// (notes/network.md §3.2). Every Facebook player is a friend of every other one. The known players of the settings are
// made at the first login (ids from 501, so guests keep theirs); those with a Facebook id are friends: some online, some
// at a table of their own with bots (opened at the first Facebook login, so a guest's quick play finds none), one may
// come online later, some have invited every Facebook player to their table. A known friend who is invited while in
// the lobby accepts and sits down at the inviter's table.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using TeenPatti.Game;
using TeenPatti.GameRequest;
using TeenPatti.Network.Packets;

namespace GameServer.Handlers
{
    public class KnownPlayerSetting
    {
        public string Name, FacebookId = "";
        public bool Online;
        /// <summary>"open": at a table of their own with two bots; "full": at a full one; anything else: in the lobby.</summary>
        public string Table = "";
        /// <summary>Above 0: offline until this long after the first Facebook login, then online in the lobby.</summary>
        public float OnlineAfterSeconds;
        /// <summary>Above 0: invited every Facebook player to their table this long before each login.</summary>
        public float InvitedMinutesAgo;
        public long Chips = 10000, Exp, BiggestPotWon;
        public int PotsWon;
    }

    public class Friends
    {
        private static readonly ConditionalWeakTable<Server, Friends> all = new ConditionalWeakTable<Server, Friends>();
        private readonly Server server;
        private readonly Dictionary<Player, KnownPlayerSetting> known = new Dictionary<Player, KnownPlayerSetting>();
        private readonly HashSet<Player> online = new HashSet<Player>();
        /// <summary>"invitee:requester" of the requests answered, not sent again at the next login.</summary>
        private readonly HashSet<string> answered = new HashSet<string>();
        /// <summary>The friends each session has been told it may join.</summary>
        private readonly ConditionalWeakTable<Session, HashSet<long>> told = new ConditionalWeakTable<Session, HashSet<long>>();
        private bool opened;

        public static KnownPlayerSetting[] Read(JsonElement root)
        {
            JsonElement known;
            return root.TryGetProperty("KnownPlayers", out known)
                ? JsonSerializer.Deserialize<KnownPlayerSetting[]>(known.GetRawText(), new JsonSerializerOptions { IncludeFields = true })
                : new KnownPlayerSetting[0];
        }

        public static Friends Of(Server server)
        {
            return all.GetValue(server, s => new Friends(s));
        }

        private Friends(Server server)
        {
            this.server = server;
            long id = 501;
            foreach (var setting in server.Settings.KnownPlayers)
            {
                var player = new Player
                {
                    Id = id, Name = setting.Name, FacebookId = setting.FacebookId, Chips = setting.Chips, Exp = setting.Exp,
                    BiggestPotWon = setting.BiggestPotWon, PotsWon = setting.PotsWon
                };
                server.Players.Add(setting.FacebookId != "" ? "facebook:fb-token-" + setting.FacebookId : "known:" + id, player);
                known[player] = setting;
                if (setting.Online)
                {
                    online.Add(player);
                }
                id++;
            }
        }

        public bool Online(Player player)
        {
            return online.Contains(player) || server.Sessions.Any(s => s.Player == player && !s.Closed);
        }

        public IEnumerable<Player> FriendsOf(Player player)
        {
            return player.FacebookId == "" ? new Player[0] : server.Players.All().Where(p => p != player && p.FacebookId != "");
        }

        private IEnumerable<Session> Facebook(Player except)
        {
            return server.Sessions.Where(s => s.Player != null && s.Player != except && s.Player.FacebookId != "");
        }

        /// <summary>At the first Facebook login the known friends sit down and the late one's timer starts; the other Facebook
        /// players get their friend list again with this one online.</summary>
        public void LoggedIn(Session session)
        {
            if (session.Player.FacebookId == "")
            {
                return;
            }
            if (!opened)
            {
                opened = true;
                foreach (var k in known)
                {
                    var friend = k.Key;
                    if (k.Value.Table == "open" || k.Value.Table == "full")
                    {
                        server.Tables.Open(TeenPattiGameType.TEENPATTI, true, friend, k.Value.Table == "open" ? 2 : GameServer.Table.SeatCount - 1);
                    }
                    if (k.Value.OnlineAfterSeconds > 0)
                    {
                        server.After((long) (k.Value.OnlineAfterSeconds * 1000), () =>
                        {
                            online.Add(friend);
                            Changed(friend);
                        });
                    }
                }
            }
            foreach (var other in Facebook(session.Player))
            {
                other.Send(Info(other));
            }
        }

        public SM_FRIEND_INFO Info(Session session)
        {
            return new SM_FRIEND_INFO { friendsList = FriendsOf(session.Player).Select(Data).ToArray(), firstPacket = true };
        }

        private FriendData Data(Player friend)
        {
            return new FriendData
            {
                friendId = friend.Id, friendUserName = friend.Name, online = Online(friend), friendLevel = PlayerLevel.Of(friend),
                friendFacebookId = friend.FacebookId,
                friendDataStats = new FriendDataStats { totalPoints = friend.Chips, biggestPot = friend.BiggestPotWon, potsWon = friend.PotsWon }
            };
        }

        /// <summary>The known friends' invitations to their tables, in the order of the settings.</summary>
        public SM_GAME_REQUESTS Requests(Session session)
        {
            var from = FriendsOf(session.Player).Where(f => known.ContainsKey(f) && known[f].InvitedMinutesAgo > 0
                && server.Tables.Find(f) != null && !answered.Contains(session.Player.Id + ":" + f.Id)).ToArray();
            return new SM_GAME_REQUESTS
            {
                gameRequests = from.Select(f => Request(server.Tables.Find(f), f)).ToArray(),
                creationTimestamps = from.Select(f => Login.Now() - (long) (known[f].InvitedMinutesAgo * 60000)).ToArray()
            };
        }

        private static GameRequest Request(GameServer.Table table, Player requester)
        {
            return new GameRequest { tableId = table.Id, boot = (int) table.Config.boot, requesterId = requester.Id };
        }

        /// <summary>SM_FRIEND_STATE_CHANGE to the player's friends.</summary>
        private void Changed(Player player)
        {
            var packet = new SM_FRIEND_STATE_CHANGE { playerId = player.Id, online = Online(player), atTheTable = server.Tables.Find(player) != null };
            foreach (var session in Facebook(player))
            {
                session.Send(packet);
            }
        }

        /// <summary>CM_JOIN_OTHER_GAME: a seat at the friend's table, or why not.</summary>
        public void Join(Session session, long friendId)
        {
            var friend = server.Players.Find(friendId);
            var table = friend == null ? null : server.Tables.Find(friend);
            var result = friend == null || !Online(friend) ? JoinOtherGameResult.PLAYER_OFFLINE
                : table == null ? JoinOtherGameResult.NOT_AT_TABLE
                : table.FreeSeat() < 0 ? JoinOtherGameResult.NO_ROOM_AT_TABLE
                : session.Player.Chips < table.Config.boot ? JoinOtherGameResult.INVALID_CHIPS_RANGE
                : JoinOtherGameResult.SUCCESS;
            session.Send(new SM_JOIN_OTHER_GAME_RESULT { result = result });
            if (result == JoinOtherGameResult.SUCCESS)
            {
                server.Tables.Leave(session);
                table.Seat(session);
            }
        }

        /// <summary>CM_SEND_GAME_REQUEST: the inviter hears whether it went out; a connected friend gets it as SM_GAME_REQUESTS,
        /// a known friend in the lobby accepts it.</summary>
        public void Invite(Session session, long tableId, long friendId)
        {
            var table = server.Tables.Find(session);
            var friend = server.Players.Find(friendId);
            var response = table == null || table.Id != tableId ? GameRequestResponseType.NOT_IN_GAME
                : friend == null || !Online(friend) ? GameRequestResponseType.NOT_ONLINE
                : table.FreeSeat() < 0 ? GameRequestResponseType.TABLE_FULL
                : GameRequestResponseType.SUCCESS;
            session.Send(new SM_ACCEPT_GAME_REQUEST_RESPONSE { response = response });
            if (response != GameRequestResponseType.SUCCESS)
            {
                return;
            }
            var invitee = server.Sessions.FirstOrDefault(s => s.Player == friend && !s.Closed);
            if (invitee != null)
            {
                invitee.Send(new SM_GAME_REQUESTS { gameRequests = new[] { Request(table, session.Player) }, creationTimestamps = new[] { Login.Now() } });
            }
            else if (known.ContainsKey(friend) && server.Tables.Find(friend) == null)
            {
                server.After(server.Settings.BotDelayMs, () =>
                {
                    if (server.Tables.Find(friend) == null && table.FreeSeat() >= 0)
                    {
                        table.SeatBot(friend);
                        Changed(friend);
                    }
                });
            }
        }

        /// <summary>CM_GAME_REQUEST_RESPONSE: an accepted request seats the player at the requester's table, or says why not.</summary>
        public void Answer(Session session, GameRequest request, bool accept)
        {
            answered.Add(session.Player.Id + ":" + request.requesterId);
            if (!accept)
            {
                return;
            }
            var requester = server.Players.Find(request.requesterId);
            var table = requester == null ? null : server.Tables.Find(requester);
            var response = requester == null || !Online(requester) ? GameRequestResponseType.NOT_ONLINE
                : table == null || table.Id != request.tableId ? GameRequestResponseType.NOT_IN_GAME
                : table.FreeSeat() < 0 ? GameRequestResponseType.TABLE_FULL
                : GameRequestResponseType.SUCCESS;
            session.Send(new SM_ACCEPT_GAME_REQUEST_RESPONSE { response = response });
            if (response == GameRequestResponseType.SUCCESS)
            {
                server.Tables.Leave(session);
                table.Seat(session);
            }
        }

        /// <summary>CM_REQUEST_FRIEND_TO_PLAY_WITH_INFO: an online friend at another table with a free seat, each one once.</summary>
        public void FriendToPlayWith(Session session)
        {
            var tell = told.GetOrCreateValue(session);
            var mine = server.Tables.Find(session);
            var friend = FriendsOf(session.Player).FirstOrDefault(f => Online(f) && !tell.Contains(f.Id)
                && server.Tables.Find(f) is GameServer.Table t && t != mine && t.FreeSeat() >= 0);
            if (friend != null)
            {
                tell.Add(friend.Id);
                session.Send(new SM_FRIEND_TO_JOIN_IN_GAME { playerId = friend.Id });
            }
        }
    }

    public class JoinOtherGameHandler : PacketHandler<CM_JOIN_OTHER_GAME>
    {
        protected override void Handle(Session session, CM_JOIN_OTHER_GAME packet)
        {
            Friends.Of(session.Server).Join(session, packet.playerId);
        }
    }

    public class SendGameRequestHandler : PacketHandler<CM_SEND_GAME_REQUEST>
    {
        protected override void Handle(Session session, CM_SEND_GAME_REQUEST packet)
        {
            Friends.Of(session.Server).Invite(session, packet.tableId, packet.friendId);
        }
    }

    public class GameRequestResponseHandler : PacketHandler<CM_GAME_REQUEST_RESPONSE>
    {
        protected override void Handle(Session session, CM_GAME_REQUEST_RESPONSE packet)
        {
            Friends.Of(session.Server).Answer(session, packet.gameRequest, packet.accept);
        }
    }

    public class FriendToPlayWithHandler : PacketHandler<CM_REQUEST_FRIEND_TO_PLAY_WITH_INFO>
    {
        protected override void Handle(Session session, CM_REQUEST_FRIEND_TO_PLAY_WITH_INFO packet)
        {
            Friends.Of(session.Server).FriendToPlayWith(session);
        }
    }
}

namespace GameServer
{
    public partial class Table
    {
        /// <summary>Seats a known player who is not connected (a friend who accepted an invitation) like a bot.</summary>
        public void SeatBot(Player player)
        {
            var seat = new Seat { Index = (byte) FreeSeat(), Player = player };
            Seats[seat.Index] = seat;
            Send(new SM_NEW_TABLE_SEAT { tableSeat = seat.ToPacket() });
            server.Write(player.Name + " sits at " + name + " (" + Type + ") in seat " + seat.Index);
        }
    }
}
