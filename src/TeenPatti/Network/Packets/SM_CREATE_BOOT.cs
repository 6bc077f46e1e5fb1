/*
 * Lists the pot actions for a game's boot: a gameId, a short count, then each PotAction framed as
 * a short length slot plus its factory-identified body. A null potActions array throws on write,
 * so pass an empty array when there are none.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;
using TeenPatti.Game.Gamer;
using TeenPatti.Game.Model;

namespace TeenPatti.Network.Packets
{
	public class SM_CREATE_BOOT : Packet
	{
		public long gameId;

		public PotAction[] potActions;

		public SM_CREATE_BOOT()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			this.gameId = protocol.ReadLong(buffer);
			this.potActions = new PotAction[(int)buffer.getShort()];
			for (int i = 0; i < (int)this.potActions.Length; i++)
			{
				int packetLength = protocol.ReadShort(buffer);
				int packetDataStart = buffer.Position;
				// Framed nested read: after creation the position jumps to start plus the read
				// length.
				this.potActions[i] = (PotAction)pf.CreatePacket(buffer, null);
				buffer.position(packetDataStart + packetLength);
			}
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteLong(buffer, this.gameId);
			protocol.WriteShort(buffer, (int)this.potActions.Length);
			for (int i = 0; i < (int)this.potActions.Length; i++)
			{
				protocol.WriteShort(buffer, 0);
				this.potActions[i].SetPacketId(pf.GetPacketId(this.potActions[i]));
				this.potActions[i].WritePacketBody(protocol, buffer, pf);
			}
		}
	}
}
