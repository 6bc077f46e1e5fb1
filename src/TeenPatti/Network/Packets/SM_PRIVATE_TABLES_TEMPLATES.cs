/*
 * Sends an array of private table records, each a nested packet built by the factory. On the wire,
 * a short count comes first, then each record as a length short followed by its body.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets {
	public class SM_PRIVATE_TABLES_TEMPLATES : Packet {
		public PrivateTablePacketData[] tables;

		public SM_PRIVATE_TABLES_TEMPLATES() {
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			this.tables = new PrivateTablePacketData[(int)buffer.getShort()];
			for (int i = 0; i < tables.Length; ++i) {
				// Each record has its own length prefix. For example, a length of 20 read when
				// Position is 100 gives endPosition 120.
				int length = (int) protocol.ReadShort (buffer);
				int endPosition = buffer.Position + length;
				tables [i] = (PrivateTablePacketData) pf.CreatePacket (buffer, null);
				// The cursor jumps to the declared end whatever the factory consumed, so the next
				// record starts where the length said it would.
				buffer.position(endPosition);
			}
		}
		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			protocol.WriteShort (buffer, tables.Length);

			for (int i = 0; i < tables.Length; ++i) {
				// Writes a zero short into the slot the reader takes as this record's length, then
				// stamps the factory's id for the record and writes its body.
				protocol.WriteShort (buffer, 0);
				tables [i].SetPacketId (pf.GetPacketId (tables [i]));
				tables [i].WritePacketBody (protocol, buffer, pf);
			}
		}
	}
}
