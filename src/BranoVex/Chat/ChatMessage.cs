namespace BranoVex.Chat
{
    /// <summary>
    /// A chat line from the player at a seat, with the colour of the sender's name.
    /// </summary>
    public class ChatMessage : IChatMessage
    {
        public ChatMessage(int seatIndex, string displayName, string message, string nameColor)
        {
            SeatIndex = seatIndex;
            DisplayName = displayName;
            Message = message;
            NameColor = nameColor;
        }

        public int SeatIndex { get; private set; }
        public string DisplayName { get; private set; }
        public string Message { get; private set; }
        public string NameColor { get; private set; }
    }
}
