/*
 * Holds the full description of one sweepstake as ten fields. Longs, strings, an int and a
 * score-type enum are read and written in one fixed order, and it is nested inside the details and
 * list packets.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

using TeenPatti.SweepStakes;
namespace TeenPatti.Network.Packets {
	public class SweepStakeInfo : Packet {
		public long id;
		public string title;
		public string description;
		public int maxWinnersCnt;
		/// <summary>
		/// startTime and endTime are raw longs. This code neither converts them nor checks that
		/// endTime follows startTime.
		/// </summary>
		public long startTime;
		public long endTime;
		public string prizeDescription;
		public SweepStakeScoreType scoreType;
		public string image;
		public string termsAndConditionsURL;
		public SweepStakeInfo() {
		}
		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			// The read order is id, title, description, maxWinnersCnt, startTime, endTime,
			// prizeDescription, scoreType, image, terms link. WritePacketData must keep exactly
			// this sequence.
			id = protocol.ReadLong (buffer);
			title = protocol.ReadString (buffer);
			description = protocol.ReadString (buffer);
			maxWinnersCnt = protocol.ReadInt (buffer);
			startTime = protocol.ReadLong (buffer);
			endTime = protocol.ReadLong (buffer);
			prizeDescription = protocol.ReadString (buffer);
			// scoreType is read through ReadEnum but written as one byte, so its value must fit in
			// a byte to be sent without change.
			scoreType = (SweepStakeScoreType) protocol.ReadEnum (buffer, typeof(SweepStakeScoreType));
			image = protocol.ReadString (buffer);
			termsAndConditionsURL = protocol.ReadString (buffer);
		}
		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			protocol.WriteLong (buffer, this.id);
			protocol.WriteString (buffer, this.title);
			protocol.WriteString (buffer, this.description);
			protocol.WriteInt (buffer, this.maxWinnersCnt);
			protocol.WriteLong (buffer, this.startTime);
			protocol.WriteLong (buffer, this.endTime);
			protocol.WriteString (buffer, this.prizeDescription);
			protocol.WriteByte (buffer, (byte) this.scoreType);
			protocol.WriteString (buffer, this.image);
			protocol.WriteString (buffer, this.termsAndConditionsURL);
		}
	}
}
