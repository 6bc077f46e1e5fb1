/*
 * Groups packet types whose bodies are empty or very small. The notification types form a chain in
 * which each subclass reads and writes its own field first and then calls the base. A derived
 * packet's fields therefore come before its parents' on the wire, and REMOVED_Notification adds
 * nothing at the end.
 */
using BranoVex.Network.Packets;
using BranoVex.Network;
using BranoVex.Network.Buffer;

namespace TeenPatti.Network.Packets
{
    /// <summary>
    /// Neither method touches the buffer, so this type has no payload; the same holds for the other
    /// empty types in this file.
    /// </summary>
    public class REMOVED_BotSeat_V103 : Packet
    {
        //empty
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) { }
        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) { }
    }

    public class REMOVED_CM_REPORT_NEW_FB_FRIENDS_V103 : Packet
    {
        //empty packet
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) { }
        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) { }
    }

    /// <summary>
    /// Adds no field of its own and only forwards to the base, so its layout is exactly
    /// REMOVED_FriendNotification's: one long, friendId.
    /// </summary>
    public class REMOVED_FriendJoinedTableNotification : REMOVED_FriendNotification
    {
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            base.ReadPacketData(protocol, buffer, pf);
        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            base.WritePacketData(protocol, buffer, pf);
        }
    }

    public class REMOVED_FriendNotification : REMOVED_Notification
    {
        public long friendId;

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            // friendId is handled before the base call. Since REMOVED_Notification is empty,
            // friendId is the last field every friend notification writes.
            friendId = protocol.ReadLong(buffer);
            base.ReadPacketData(protocol, buffer, pf);
        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteLong(buffer, friendId);
            base.WritePacketData(protocol, buffer, pf);
        }
    }

    public class REMOVED_FriendOnlineEventNotification : REMOVED_FriendNotification
    {
        public bool online;

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            // online comes before the inherited friendId, so an online event is written as a bool
            // and then a long, and the reader must consume them in that order.
            online = protocol.ReadBool(buffer);
            base.ReadPacketData(protocol, buffer, pf);
        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteBool(buffer, online);
            base.WritePacketData(protocol, buffer, pf);
        }
    }

    public class REMOVED_MessageNotification : REMOVED_Notification
    {
        public string message;

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            // The message string is this type's whole payload, because its base writes nothing.
            message = protocol.ReadString(buffer);
            base.ReadPacketData(protocol, buffer, pf);
        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteString(buffer, message);
            base.WritePacketData(protocol, buffer, pf);
        }
    }

    /// <summary>
    /// Shared root of the notification types; its empty methods end each subclass's chain of base
    /// calls without adding bytes.
    /// </summary>
    public class REMOVED_Notification : Packet
    {
        //empty header
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) { }
        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) { }
    }

    public class REMOVED_PlayerSeat_V103 : Packet
    {
        //empty
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) { }
        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) { }
    }

    public class REMOVED_TableSeat_V103 : Packet
    {
        //empty
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) { }
        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) { }
    }
}
