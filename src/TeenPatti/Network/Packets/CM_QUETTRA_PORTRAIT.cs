/*
 * Sends a PlayerPortrait as a nested packet behind a short length slot, so the reader can jump to
 * the end of the block whatever the nested parse consumed.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets {
    public class CM_QUETTRA_PORTRAIT : Packet{
        public PlayerPortrait portrait;

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf){
            int len = protocol.ReadShort(buffer);
            int sp = buffer.Position;
            portrait = (PlayerPortrait)pf.CreatePacket(buffer);
            // Resumes at the nested block's start plus its stated length, e.g. sp 6 and len 120
            // continue at 126, rather than wherever the factory's parse stopped.
            buffer.position(sp + len);
        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf){
            //len
            protocol.WriteShort(buffer, 0);
            portrait.SetPacketId(pf.GetPacketId(portrait));
            portrait.WritePacketBody(protocol, buffer, pf);
        }
    }
}
