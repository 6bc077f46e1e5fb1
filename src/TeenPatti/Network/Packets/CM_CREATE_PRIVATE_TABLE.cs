/*
 * Requests a private table as two flags, a table type and a config template byte. Both methods
 * keep the exact order bool, bool, enum byte, byte.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;
using TeenPatti;

namespace TeenPatti.Network.Packets
{
	public class CM_CREATE_PRIVATE_TABLE : Packet
	{
		public bool isLimitedTable;
		public bool isFastTable;
		public TeenPatti.Table.PrivateTableType privateTableType;
		public byte tableConfigTemplate;

		public CM_CREATE_PRIVATE_TABLE()
			: base()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			isLimitedTable = protocol.ReadBool(buffer);
			isFastTable = protocol.ReadBool(buffer);
			privateTableType = (TeenPatti.Table.PrivateTableType)protocol.ReadEnum(buffer, typeof(TeenPatti.Table.PrivateTableType));
			tableConfigTemplate = protocol.ReadByte(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteBool(buffer, isLimitedTable);
			protocol.WriteBool(buffer, isFastTable);
			// The enum goes out as one byte and comes back through ReadEnum, so every
			// PrivateTableType value must fit in 0–255 to survive the round trip.
			protocol.WriteByte(buffer, (byte)privateTableType);
			protocol.WriteByte(buffer, tableConfigTemplate);
		}
	}
}
