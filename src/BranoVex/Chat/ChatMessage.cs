using System;

namespace BranoVex.Chat
{
    /// <summary>
    /// One line of table chat: the sender's seat and name, the text and the color of the name.
    /// </summary>
    public class ChatMessage : IChatMessage
    {
        public ChatMessage(int seatIndex, String displayName, String message, String nameColor)
        {
            SeatIndex = seatIndex;
            DisplayName = displayName;
            Message = message;
            NameColor = nameColor;
        }

        public int SeatIndex { get; private set; }
        public String DisplayName { get; private set; }
        public String Message { get; private set; }
        public String NameColor { get; private set; }
    }
}
