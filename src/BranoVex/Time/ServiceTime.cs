using System;
using CmnTools.Suice;
using BranoVex.Network.Packets;
using TeenPatti.Network.Packets;

namespace BranoVex.Time
{
    /// <summary>
    /// Server times are milliseconds since the Unix epoch on the server's clock; SM_INIT's server
    /// time gives the offset to this device's clock.
    /// </summary>
    [Singleton]
    public class ServiceTime : IServiceTime
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private TimeSpan offset = TimeSpan.Zero;

        [PacketListener]
        public void OnInit(SM_INIT packet)
        {
            offset = DateTime.UtcNow - Epoch.AddMilliseconds(packet.serverTime);
        }

        public DateTime GetLocalDateTime(long serverTime)
        {
            return (Epoch.AddMilliseconds(serverTime) + offset).ToLocalTime();
        }
    }
}
