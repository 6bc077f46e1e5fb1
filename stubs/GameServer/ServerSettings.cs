// Stand-in for the game's server: the port and packet id width it uses.
using System;
using System.IO;
using System.Text.Json;
using BranoVex.Network.Packets;

namespace GameServer
{
    public class ServerSettings
    {
        /// <summary>Port on 127.0.0.1; 0 takes a free one (Server.Port tells which).</summary>
        public int Port;
        public PacketIdType PacketIdType = PacketIdType.SHORT;
        /// <summary>Table timings in milliseconds of real time (the client counts 7 seconds down before a round).</summary>
        public long ActionTimeMs = 15000, FirstTurnDelayMs = 2500, SideShowTimeMs = 10000, BotDelayMs = 1200,
            StartDelayMs = 7000, NextRoundDelayMs = 6000;
        /// <summary>Seeds the shuffles when not 0.</summary>
        public int Seed;
        /// <summary>Client versions SM_INIT gives every client source: below MinVersion the client must update (and its
        /// auth is refused), below LatestVersion it may (0: none).</summary>
        public int MinVersion, LatestVersion;
        /// <summary>Bots seated at a new table (1 to 4).</summary>
        public int BotsPerTable = 3;
        /// <summary>A bot joins a tournament's waiting list this long after the one before (or the first player).</summary>
        public long SngBotJoinMs = 2000;
        public GameServer.Handlers.PushSettings Pushes = new GameServer.Handlers.PushSettings();
        /// <summary>Players the server knows before anyone logs in (Handlers/Friends.cs).</summary>
        public GameServer.Handlers.KnownPlayerSetting[] KnownPlayers = new GameServer.Handlers.KnownPlayerSetting[0];
        public GameServer.Handlers.StoreSettings Store = new GameServer.Handlers.StoreSettings();

        public static ServerSettings Load(string path)
        {
            var options = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip };
            using (var doc = JsonDocument.Parse(File.ReadAllText(path), options))
            {
                var root = doc.RootElement;
                var settings = new ServerSettings
                {
                    Port = root.GetProperty("Port").GetInt32(),
                    PacketIdType = (PacketIdType) Enum.Parse(typeof(PacketIdType), root.GetProperty("PacketIdType").GetString()),
                    Pushes = GameServer.Handlers.PushSettings.Read(root),
                    Store = GameServer.Handlers.StoreSettings.Read(root),
                    KnownPlayers = GameServer.Handlers.Friends.Read(root)
                };
                JsonElement value;
                foreach (var field in typeof(ServerSettings).GetFields())
                {
                    if (field.FieldType.IsPrimitive && field.Name != "Port" && root.TryGetProperty(field.Name, out value))
                    {
                        field.SetValue(settings, Convert.ChangeType(value.GetInt64(), field.FieldType));
                    }
                }
                return settings;
            }
        }
    }
}
