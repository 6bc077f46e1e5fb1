/*
 * Carries a single int, reward, as its whole payload, written and read with matching protocol
 * calls so the receiver gets the same value.
 */
using BranoVex.Network.Packets;
using BranoVex.Network;
using BranoVex.Network.Buffer;

namespace TeenPatti.Network.Packets
{
    public class SM_RATED_APP_SUCCES : Packet
    {
        public int reward;

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            reward = protocol.ReadInt(buffer);
        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteInt(buffer, reward);
        }
    }
}
