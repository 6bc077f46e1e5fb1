// Stand-in for the game's server: table chat (notes/network.md §3.2), relayed to the other seats; a bot answers.
using System;
using TeenPatti.Network.Packets;

namespace GameServer.Handlers
{
    public class TableChatHandler : MoveHandler<CM_SEND_CHAT_MESSAGE_TO_TABLE>
    {
        protected override void Move(GameServer.Table table, Session session, CM_SEND_CHAT_MESSAGE_TO_TABLE packet)
        {
            table.Chat(table.SeatOf(session), packet.message);
        }
    }
}

namespace GameServer
{
    public partial class Table
    {
        private static readonly string[] BotReplies = { "Hi!", "Good luck!", "Nice one", "Let's play" };

        /// <summary>The other players get the line (the sender shows its own); a player's line gets the first bot's answer.</summary>
        public void Chat(Seat from, string message)
        {
            server.Write(from.Player.Name + " says: " + message);
            SendOthers(from, new SM_PUBLIC_CHAT_MESSAGE { senderSeatId = from.Index, message = message });
            var bot = Array.Find(Seats, s => s != null && s.IsBot);
            if (bot != null && !from.IsBot)
            {
                server.After(settings.BotDelayMs, () =>
                {
                    if (Seats[bot.Index] == bot)
                    {
                        Chat(bot, BotReplies[message.Length % BotReplies.Length]);
                    }
                });
            }
        }
    }
}
