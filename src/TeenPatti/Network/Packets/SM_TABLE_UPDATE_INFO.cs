using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;
using TeenPatti.Table;

namespace TeenPatti.Network.Packets
{
	/// <summary>
	/// Lightweight update of the table state and start time without resending seats or config.
	/// </summary>
	public class SM_TABLE_UPDATE_INFO : Packet
	{
		public TableState tableState;

		public long startGameTimeMs;

		public SM_TABLE_UPDATE_INFO()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			this.tableState = (TableState)protocol.ReadEnum(buffer, typeof(TableState));
			this.startGameTimeMs = protocol.ReadLong(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteByte(buffer, (byte)this.tableState);
			protocol.WriteLong(buffer, this.startGameTimeMs);
		}
	}
}
