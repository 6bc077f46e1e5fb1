using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	/// <summary>
	/// Pairs a seat index with its hand, the hand nested and length-prefixed.
	/// </summary>
	public class SeatHand : Packet
	{
		public byte seat;

		public TeenpattiHand hand;

		public SeatHand()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			this.seat = protocol.ReadByte(buffer);
			int packetLength = protocol.ReadShort(buffer);
			int packetDataStart = buffer.Position;
			this.hand = (TeenpattiHand)pf.CreatePacket(buffer, null);
			buffer.position(packetDataStart + packetLength);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteByte(buffer, this.seat);
			protocol.WriteShort(buffer, 0);
			this.hand.SetPacketId(pf.GetPacketId(this.hand));
			this.hand.WritePacketBody(protocol, buffer, pf);
		}
	}
}
