/*
 * Base for all packets. The factory stamps the id after reading it, and subclasses supply the
 * field encoding through ReadPacketData and WritePacketData.
 */
using BranoVex.Network.Buffer;

namespace BranoVex.Network.Packets
{
    public abstract class Packet
    {
        internal PacketId PacketId;

        protected Packet()
        {
        }

        public void SetPacketId(PacketId packetId)
        {
            PacketId = packetId;
        }

        internal void ReadPacket(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            ReadPacketData(protocol, buffer, pf);
        }

        /// <summary>
        /// Writes the fields only, with no id in front; WritePacketBody adds the id first.
        /// </summary>
        internal void WritePacket(IProtocol protocol, ByteBuffer byteBuffer, IPacketFactory pf)
        {
            WritePacketData(protocol, byteBuffer, pf);
        }

        /// <summary>
        /// Writes the packet id followed by the packet data.
        /// </summary>
        /// <param name="protocol"> </param>
        /// <param name="buffer"> </param>
        /// <param name="pf"> </param>
        public void WritePacketBody(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            // PacketId must be set beforehand, since its Id is read here. The id width comes from
            // the protocol.
            protocol.WritePacketId(buffer, PacketId.Id);
            WritePacketData(protocol, buffer, pf);
        }

        protected abstract void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf);
        protected abstract void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf);
    }
}
