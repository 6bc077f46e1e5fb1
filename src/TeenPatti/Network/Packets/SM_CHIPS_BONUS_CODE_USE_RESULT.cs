/*
 * Result packet of a bool success followed by a long chips count. The chips value is serialized
 * whether or not success is true, so the body shape is fixed.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class SM_CHIPS_BONUS_CODE_USE_RESULT : Packet
	{
		public bool success;
		public long chips;

		public SM_CHIPS_BONUS_CODE_USE_RESULT()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			success = protocol.ReadBool(buffer);
			chips = protocol.ReadLong(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteBool(buffer, success);
			protocol.WriteLong(buffer, chips);
		}
	}
}
