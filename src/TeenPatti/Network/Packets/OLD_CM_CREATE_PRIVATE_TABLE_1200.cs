/*
 * Requests a private table as three flags and a config template byte, in the order bool, bool,
 * bool, byte.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class OLD_CM_CREATE_PRIVATE_TABLE_1200 : Packet
	{
		public bool isLimitedTable;
		public bool isFastTable;
		public bool fairDeal;
		public byte tableConfigTemplate;

		public OLD_CM_CREATE_PRIVATE_TABLE_1200()
			: base()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			isLimitedTable = protocol.ReadBool(buffer);
			isFastTable = protocol.ReadBool(buffer);
			// This third bool occupies the slot where CM_CREATE_PRIVATE_TABLE reads its
			// PrivateTableType, so the two layouts differ only at this field.
			fairDeal = protocol.ReadBool(buffer);
			tableConfigTemplate = protocol.ReadByte(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteBool(buffer, isLimitedTable);
			protocol.WriteBool(buffer, isFastTable);
			protocol.WriteBool(buffer, fairDeal);
			protocol.WriteByte(buffer, tableConfigTemplate);
		}
	}
}
