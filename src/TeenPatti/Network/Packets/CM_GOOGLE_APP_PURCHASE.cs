/*
 * Holds two strings, signedData and reciptData, and serialises them through the protocol in that
 * order. ReadPacketData and WritePacketData must keep the same sequence, or each value lands in
 * the other's field on the receiving side.
 */
using BranoVex.Network.Packets;
using BranoVex.Network;
using BranoVex.Network.Buffer;

namespace TeenPatti.Network.Packets
{
    public class CM_GOOGLE_APP_PURCHASE : Packet
    {
        public string signedData;
        public string reciptData;

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            signedData = protocol.ReadString(buffer);
            reciptData = protocol.ReadString(buffer);
        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteString(buffer, signedData);
            protocol.WriteString(buffer, reciptData);
        }
    }
}
