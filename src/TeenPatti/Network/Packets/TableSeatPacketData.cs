/*
 * One seat entry: index, display name, then three framed nested packets (player info, public
 * stats, gift) with the removed_facebookUserId long between stats and gift, and finally the
 * previousGameWinner flag and the string facebookUserId. Both methods keep this exact sequence,
 * and the reader uses each short length slot to skip to the frame's end.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class TableSeatPacketData : Packet
	{
		public byte seatIndex;

		public string displayName;

		public PlayerInfoPacketData playerInfo;

		public PublicPlayerStats playerStats;

		public long removed_facebookUserId;

		public GiftPacketData gift;

		public bool previousGameWinner;

		public string facebookUserId;

		public TableSeatPacketData()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			this.seatIndex = protocol.ReadByte(buffer);
			this.displayName = protocol.ReadString(buffer);
			int packetLength = protocol.ReadShort(buffer);
			int packetDataStart = buffer.Position;
			this.playerInfo = (PlayerInfoPacketData)pf.CreatePacket(buffer, null);
			buffer.position(packetDataStart + packetLength);
			int packetLength1 = protocol.ReadShort(buffer);
			int packetDataStart1 = buffer.Position;
			this.playerStats = (PublicPlayerStats)pf.CreatePacket(buffer, null);
			buffer.position(packetDataStart1 + packetLength1);
			// removed_facebookUserId still occupies its long slot between stats and gift; dropping
			// it on one side only would shift the gift frame and every field after it.
			this.removed_facebookUserId = protocol.ReadLong(buffer);
			int packetLength2 = protocol.ReadShort(buffer);
			int packetDataStart2 = buffer.Position;
			this.gift = (GiftPacketData)pf.CreatePacket(buffer, null);
			buffer.position(packetDataStart2 + packetLength2);
			this.previousGameWinner = protocol.ReadBool(buffer);
			this.facebookUserId = protocol.ReadString(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteByte(buffer, this.seatIndex);
			protocol.WriteString(buffer, this.displayName);
			protocol.WriteShort(buffer, 0);
			// playerInfo, playerStats and gift must all be non-null before writing, since each
			// gets a packet id from the factory and writes its own body.
			this.playerInfo.SetPacketId(pf.GetPacketId(this.playerInfo));
			this.playerInfo.WritePacketBody(protocol, buffer, pf);
			protocol.WriteShort(buffer, 0);
			this.playerStats.SetPacketId(pf.GetPacketId(this.playerStats));
			this.playerStats.WritePacketBody(protocol, buffer, pf);
			protocol.WriteLong(buffer, this.removed_facebookUserId);
			protocol.WriteShort(buffer, 0);
			this.gift.SetPacketId(pf.GetPacketId(this.gift));
			this.gift.WritePacketBody(protocol, buffer, pf);
			protocol.WriteBool(buffer, this.previousGameWinner);
			protocol.WriteString(buffer, this.facebookUserId);
		}
	}
}
