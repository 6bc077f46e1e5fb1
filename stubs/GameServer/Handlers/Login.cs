// Stand-in for the game's server: SM_INIT on connect, and log in by device id or Facebook token (notes/network.md §4).
using System;
using BranoVex.Auth;
using BranoVex.CardGame.Model;
using BranoVex.Network;
using BranoVex.State;
using TeenPatti.Game;
using TeenPatti.Network.Packets;

namespace GameServer.Handlers
{
    public class DeviceAuthHandler : PacketHandler<CM_DEVICE_AUTH>
    {
        protected override void Handle(Session session, CM_DEVICE_AUTH packet)
        {
            Login.LogIn(session, packet, "device:" + packet.deviceId);
        }
    }

    public class FacebookAuthHandler : PacketHandler<CM_FACEBOOK_AUTH>
    {
        protected override void Handle(Session session, CM_FACEBOOK_AUTH packet)
        {
            // The sign-in stand-in's token is "fb-token-<user id>".
            var facebookId = packet.fbAuthToken.Replace("fb-token-", "");
            Login.LogIn(session, packet, "facebook:" + packet.fbAuthToken, "Facebook " + facebookId, facebookId);
        }
    }

    public static class Login
    {
        public static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        /// <summary>The settings' minimum and latest version for every client source (0 by default: no update asked for).</summary>
        public static SM_INIT Init(ServerSettings settings)
        {
            var sources = (ClientSource[]) Enum.GetValues(typeof(ClientSource));
            var versions = new ClientVersionHolder[sources.Length];
            for (var i = 0; i < versions.Length; i++)
            {
                versions[i] = new ClientVersionHolder { clientSource = sources[i], minVersion = settings.MinVersion, latestVersion = settings.LatestVersion };
            }
            return new SM_INIT { serverTime = Now(), versions = versions, config = new InitConfig() };
        }

        /// <summary>Refuses (FAILED) a client below the settings' minimum version: it must update first.</summary>
        public static void LogIn(Session session, CM_AUTH_BASE auth, string loginKey, string name = null, string facebookId = "")
        {
            if (auth.clientVersion < session.Server.Settings.MinVersion)
            {
                session.Send(new SM_AUTH_RESPONSE { authResponse = AuthResponse.FAILED, gameState = GameState.OFFLINE });
                return;
            }
            var friends = Friends.Of(session.Server);
            var player = session.Server.Players.FindOrCreate(loginKey, Now(), name);
            player.FacebookId = facebookId;
            session.Player = player;
            friends.LoggedIn(session);
            session.Send(
                Catalog.Levels(),
                PlayerInfo(player),
                Catalog.Config(),
                Store.Purchases(session.Server.Settings.Store),
                Store.Sales(session.Server.Settings.Store),
                Catalog.Gifts(),
                Catalog.Dealers(),
                Catalog.Avatars(player),
                Catalog.PrivateTables(),
                Catalog.Sng(),
                friends.Info(session),
                friends.Requests(session),
                new SM_AUTH_RESPONSE { authResponse = AuthResponse.SUCCESS, gameState = GameState.LOBBY },
                new SM_GAME_STATE_UPDATE { gameState = GameState.LOBBY });
            Pushes.LoggedIn(session);
            Store.LoggedIn(session);
        }

        public static SM_PLAYER_INFO PlayerInfo(Player player)
        {
            var noCard = new Card { suit = CardSuit.SPADES, rank = CardRank.TWO };
            return new SM_PLAYER_INFO
            {
                info = new PlayerInfoPacketData
                {
                    uniqueId = player.Id, userName = player.Name, avatarId = player.AvatarId, chips = player.Chips,
                    online = true, isVip = player.Vip, exp = player.Exp
                },
                stats = new PublicPlayerStats
                {
                    gamesPlayed = player.GamesPlayed, potsWon = player.PotsWon, biggestPotWon = player.BiggestPotWon,
                    biggestChipsLevel = player.Chips,
                    countPacked = player.CountPacked, countAllIn = player.CountAllIn,
                    biggestHand = player.BiggestHand != null ? player.BiggestHand.ToPacket()
                        : new TeenpattiHand { cards = new[] { noCard, noCard, noCard }, handType = TeenPattiHandType.OTHER },
                    registrationDate = player.RegistrationDate
                },
                gold = player.Gold
            };
        }
    }
}
