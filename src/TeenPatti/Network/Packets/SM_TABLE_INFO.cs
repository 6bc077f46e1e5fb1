/*
 * Full table snapshot: id, name, a framed array of seats, state, game start time, framed config
 * and dealer packets, then removed_fairDealTable, themeId, gameType and sngTemplateId. Both
 * methods walk this same sequence, and every nested packet uses one frame: a short length slot,
 * then the factory-identified body, with the reader repositioning to start plus length afterwards.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;
using TeenPatti.Game;
using TeenPatti.Table;

namespace TeenPatti.Network.Packets
{
	public class SM_TABLE_INFO : Packet
	{
		public long id;

		public string name;

		public TableSeatPacketData[] seats;

		public TableState tableState;

		public long gameStartTime;

		public TeenpattiGameConfig config;

		public DealerPacketData dealer;

		public bool removed_fairDealTable;

		public int themeId;

		public TeenPattiGameType gameType;

		public int sngTemplateId;

		public SM_TABLE_INFO()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			this.id = protocol.ReadLong(buffer);
			this.name = protocol.ReadString(buffer);
			this.seats = new TableSeatPacketData[(int)buffer.getShort()];
			for (int i = 0; i < (int)this.seats.Length; i++)
			{
				int packetLength = protocol.ReadShort(buffer);
				int packetDataStart = buffer.Position;
				this.seats[i] = (TableSeatPacketData)pf.CreatePacket(buffer, null);
				buffer.position(packetDataStart + packetLength);
			}
			this.tableState = (TableState)protocol.ReadEnum(buffer, typeof(TableState));
			this.gameStartTime = protocol.ReadLong(buffer);
			// Config and dealer each get their own length and start variables but follow the same
			// frame as the seats above.
			int packetLength1 = protocol.ReadShort(buffer);
			int packetDataStart1 = buffer.Position;
			this.config = (TeenpattiGameConfig)pf.CreatePacket(buffer, null);
			buffer.position(packetDataStart1 + packetLength1);
			int packetLength2 = protocol.ReadShort(buffer);
			int packetDataStart2 = buffer.Position;
			this.dealer = (DealerPacketData)pf.CreatePacket(buffer, null);
			buffer.position(packetDataStart2 + packetLength2);
			this.removed_fairDealTable = protocol.ReadBool(buffer);
			this.themeId = protocol.ReadInt(buffer);
			this.gameType = (TeenPattiGameType)protocol.ReadEnum(buffer, typeof(TeenPattiGameType));
			this.sngTemplateId = protocol.ReadInt(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteLong(buffer, this.id);
			protocol.WriteString(buffer, this.name);
			protocol.WriteShort(buffer, (int)this.seats.Length);
			for (int i = 0; i < (int)this.seats.Length; i++)
			{
				protocol.WriteShort(buffer, 0);
				this.seats[i].SetPacketId(pf.GetPacketId(this.seats[i]));
				this.seats[i].WritePacketBody(protocol, buffer, pf);
			}
			// tableState and gameType are written as single bytes yet read through ReadEnum, so
			// their values must fit in a byte.
			protocol.WriteByte(buffer, (byte)this.tableState);
			protocol.WriteLong(buffer, this.gameStartTime);
			// config and dealer are used without null checks, so writing with either unset throws;
			// seats must likewise be non-null for its count.
			protocol.WriteShort(buffer, 0);
			this.config.SetPacketId(pf.GetPacketId(this.config));
			this.config.WritePacketBody(protocol, buffer, pf);
			protocol.WriteShort(buffer, 0);
			this.dealer.SetPacketId(pf.GetPacketId(this.dealer));
			this.dealer.WritePacketBody(protocol, buffer, pf);
			protocol.WriteBool(buffer, this.removed_fairDealTable);
			protocol.WriteInt(buffer, this.themeId);
			protocol.WriteByte(buffer, (byte)this.gameType);
			protocol.WriteInt(buffer, this.sngTemplateId);
		}
	}
}
