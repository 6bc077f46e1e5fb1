/*
 * Carries a player's profile as fixed fields, then a PublicPlayerStats packet nested behind a
 * short length slot, then more fixed fields. After the nested parse, the reader restores its
 * position from that length, so the later fields are read from the right offset.
 */
using BranoVex.Network.Packets;
using BranoVex.Network;
using BranoVex.Network.Buffer;

namespace TeenPatti.Network.Packets
{
    public class SM_PROFILE_RESPONSE : Packet
    {
        public long uniqueId;
        public string name;
        /// <summary>
        /// removed_fbId keeps its long slot between name and regDate; the string fbId at the end is
        /// a separate field.
        /// </summary>
        public long removed_fbId;
        public long regDate;
        public int avatarId;
        public PublicPlayerStats playerStats;
        public bool vipBadge;
        public long exp;
        public bool isMuted;
        public string fbId;

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            uniqueId = protocol.ReadLong(buffer);
            name = protocol.ReadString(buffer);
            removed_fbId = protocol.ReadLong(buffer);
            regDate = protocol.ReadLong(buffer);
            avatarId = protocol.ReadInt(buffer);
            int len = protocol.ReadShort(buffer);
            int pos = buffer.Position;

            playerStats = (PublicPlayerStats)pf.CreatePacket(buffer);

            // Resumes at the nested block's start plus its stated length before reading vipBadge,
            // e.g. pos 40 and len 25 continue at 65.
            buffer.position(pos + len);
            vipBadge = protocol.ReadBool(buffer);
            exp = protocol.ReadLong(buffer);
            isMuted = protocol.ReadBool(buffer);
            fbId = protocol.ReadString(buffer);
        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteLong(buffer, uniqueId);
            protocol.WriteString(buffer, name);
            protocol.WriteLong(buffer, removed_fbId);
            protocol.WriteLong(buffer, regDate);
            protocol.WriteInt(buffer, avatarId);
            //len
            protocol.WriteShort(buffer, 0);

            // playerStats must be non-null here; it is stamped with the factory's id for its type
            // before its body is written after the length slot.
            playerStats.SetPacketId(pf.GetPacketId(playerStats));
            playerStats.WritePacketBody(protocol, buffer, pf);
            protocol.WriteBool(buffer, vipBadge);
            protocol.WriteLong(buffer, exp);
            protocol.WriteBool(buffer, isMuted);
            protocol.WriteString(buffer, fbId);
        }
    }
}
