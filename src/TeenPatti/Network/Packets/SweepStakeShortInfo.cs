using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets {
	/// <summary>
	/// Holds the brief form of a sweepstake used in list entries: id, image, start and end times,
	/// written and read in the same order.
	/// </summary>
	public class SweepStakeShortInfo : Packet {
		public long id;
		public string image;
		public long startTime;
		public long endTime;
		public SweepStakeShortInfo() {
		}
		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			this.id = protocol.ReadLong (buffer);
			// image is the only variable-length field, so it decides where startTime begins.
			this.image = protocol.ReadString (buffer);
			this.startTime = protocol.ReadLong (buffer);
			this.endTime = protocol.ReadLong (buffer);
		}
		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			protocol.WriteLong (buffer, this.id);
			protocol.WriteString (buffer, this.image);
			// startTime and endTime are sent as raw longs with no conversion here.
			protocol.WriteLong (buffer, this.startTime);
			protocol.WriteLong (buffer, this.endTime);
		}
	}
}
