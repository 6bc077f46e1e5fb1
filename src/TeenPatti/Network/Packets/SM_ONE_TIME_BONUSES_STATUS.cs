/*
 * Sends two bools, rated and then removed_likedFanPage, read and written in the same order on both
 * sides.
 */
using BranoVex.Network.Packets;
using BranoVex.Network;
using BranoVex.Network.Buffer;

namespace TeenPatti.Network.Packets
{
    public class SM_ONE_TIME_BONUSES_STATUS : Packet
    {
        public bool rated;
        /// <summary>
        /// removed_likedFanPage is still read and written, so its bool keeps its place in the
        /// layout after rated.
        /// </summary>
        public bool removed_likedFanPage;

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            rated = protocol.ReadBool(buffer);
            removed_likedFanPage = protocol.ReadBool(buffer);
        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteBool(buffer, rated);
            protocol.WriteBool(buffer, removed_likedFanPage);
        }
    }
}
