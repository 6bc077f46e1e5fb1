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
        public GameServer.Handlers.PushSettings Pushes = new GameServer.Handlers.PushSettings();

        public static ServerSettings Load(string path)
        {
            var options = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip };
            using (var doc = JsonDocument.Parse(File.ReadAllText(path), options))
            {
                var root = doc.RootElement;
                return new ServerSettings
                {
                    Port = root.GetProperty("Port").GetInt32(),
                    PacketIdType = (PacketIdType) Enum.Parse(typeof(PacketIdType), root.GetProperty("PacketIdType").GetString()),
                    Pushes = GameServer.Handlers.PushSettings.Read(root)
                };
            }
        }
    }
}
