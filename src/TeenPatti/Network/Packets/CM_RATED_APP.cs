/*
 * Has no payload: both methods are empty and never touch the buffer, so the packet's type is all
 * it conveys.
 */
using BranoVex.Network.Packets;
using BranoVex.Network;
using BranoVex.Network.Buffer;

namespace TeenPatti.Network.Packets
{
    //empty packet
    public class CM_RATED_APP : Packet
    {
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) { }
        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) { }
    }
}
