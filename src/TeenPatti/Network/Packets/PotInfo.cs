/*
 * Pot snapshot pairing a byte potId with its chip total; the id is serialized first and the long
 * chipsInPot second, and ReadPacketData mirrors that order exactly.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class PotInfo : Packet
	{
		public byte potId;

		public long chipsInPot;

		public PotInfo()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			this.potId = protocol.ReadByte(buffer);
			this.chipsInPot = protocol.ReadLong(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteByte(buffer, this.potId);
			protocol.WriteLong(buffer, this.chipsInPot);
		}
	}
}
