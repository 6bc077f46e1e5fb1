/*
 * Wraps a single long, uniqueId, which is the packet's whole payload. Reading and writing use
 * matching long calls, so the value sent is the value decoded.
 */
using BranoVex.Network.Packets;
using BranoVex.Network;
using BranoVex.Network.Buffer;

namespace TeenPatti.Network.Packets
{
    public class CM_PROFILE_REQUEST : Packet
    {
        public long uniqueId;

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            uniqueId = protocol.ReadLong(buffer);
        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteLong(buffer, uniqueId);
        }
    }
}
