/*
 * Carries one long, saleId, as its only payload; reading and writing use the matching long calls,
 * so the id round-trips unchanged.
 */
using BranoVex.Network.Packets;
using BranoVex.Network;
using BranoVex.Network.Buffer;

namespace TeenPatti.Network.Packets
{
    public class SM_REMOVE_SALE : Packet
    {
        public long saleId;

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            saleId = protocol.ReadLong(buffer);
        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteLong(buffer, saleId);
        }
    }
}
