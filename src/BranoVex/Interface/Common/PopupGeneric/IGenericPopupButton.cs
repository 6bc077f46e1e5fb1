/*
 * Describes a generic popup button: its size, offset, text, colours as ints and client action
 * link. It can also take a packet id and write itself into a network packet using a protocol, a
 * buffer and a packet factory.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace BranoVex.Interface.Common.PopupGeneric
{
    public interface IGenericPopupButton
    {
        float Width { get; }
        float Height { get; }
        float OffsetX { get; }
        float OffsetY { get; }
        string Text { get; }
        int TextColor { get; }
        int BackgroundColor { get; }
        IClientActionLinkInfo Link { get; }
        void SetPacketId(PacketId packetId);
        void WritePacketBody(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf);
    }
}
