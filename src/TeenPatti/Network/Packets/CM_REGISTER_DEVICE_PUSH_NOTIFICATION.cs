/*
 * Carries one string, pushNotificationRegId, as its whole payload. It is written and read with the
 * same protocol string call, so the layout is that single string.
 */
using BranoVex.Network.Packets;
using BranoVex.Network;
using BranoVex.Network.Buffer;

namespace TeenPatti.Network.Packets
{
    public class CM_REGISTER_DEVICE_PUSH_NOTIFICATION : Packet
    {
        public string pushNotificationRegId;

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            pushNotificationRegId = protocol.ReadString(buffer);
        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteString(buffer, pushNotificationRegId);
        }
    }
}
