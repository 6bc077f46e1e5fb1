/*
 * Describes one pot movement as a type, a source seat byte, a target seat byte and a long amount,
 * in that fixed order on both read and write; the type enum goes out as one byte and returns via
 * ReadEnum.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;
using TeenPatti.Game;

namespace TeenPatti.Network.Packets
{
	public partial class PotAction : Packet
	{
		public PotActionType type;

		public byte source;

		public byte target;

		public long amount;

		public PotAction()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			this.type = (PotActionType)protocol.ReadEnum(buffer, typeof(PotActionType));
			this.source = protocol.ReadByte(buffer);
			this.target = protocol.ReadByte(buffer);
			this.amount = protocol.ReadLong(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteByte(buffer, (byte)this.type);
			protocol.WriteByte(buffer, this.source);
			protocol.WriteByte(buffer, this.target);
			protocol.WriteLong(buffer, this.amount);
		}
	}
}
