/*
 * One chat line, with the sender's seat index, display name, text and name colour.
 */
using System;

namespace BranoVex.Chat
{
    public interface IChatMessage
    {
        int SeatIndex { get; }
        String DisplayName { get; }
        String Message { get; }
        String NameColor { get; }
    }
}
