/*
 * Carries an unlockCode string as its only payload, read and written with the same protocol call,
 * so both ends see one string and nothing else.
 */
using BranoVex.Network.Packets;
using BranoVex.Network;
using BranoVex.Network.Buffer;

namespace TeenPatti.Network.Packets
{
    public class CM_UNLOCK_SALE : Packet
    {
        public string unlockCode;

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            unlockCode = protocol.ReadString(buffer);
        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteString(buffer, unlockCode);
        }
    }
}
