/*
 * A hand of cards plus its hand type: a short count, then each Card as a framed nested packet,
 * then the type enum as one byte. For three cards the body is the count 3, three
 * length-slot-plus-card frames, and the type byte; reading mirrors this and takes the type through
 * ReadEnum.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;
using TeenPatti.Game;

namespace TeenPatti.Network.Packets
{
	public class TeenpattiHand : Packet
	{
		public Card[] cards;

		public TeenPattiHandType handType;

		public TeenpattiHand()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			this.cards = new Card[(int)buffer.getShort()];
			for (int i = 0; i < (int)this.cards.Length; i++)
			{
				int packetLength = protocol.ReadShort(buffer);
				int packetDataStart = buffer.Position;
				this.cards[i] = (Card)pf.CreatePacket(buffer, null);
				buffer.position(packetDataStart + packetLength);
			}
			this.handType = (TeenPattiHandType)protocol.ReadEnum(buffer, typeof(TeenPattiHandType));
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteShort(buffer, (int)this.cards.Length);
			for (int i = 0; i < (int)this.cards.Length; i++)
			{
				protocol.WriteShort(buffer, 0);
				this.cards[i].SetPacketId(pf.GetPacketId(this.cards[i]));
				this.cards[i].WritePacketBody(protocol, buffer, pf);
			}
			protocol.WriteByte(buffer, (byte)this.handType);
		}
	}
}
