/*
 * Packet whose body is one msg string, and the read and write methods handle only that field.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class SM_BOKU_PREPARE_FAILED : Packet
	{
		public string msg;

		public SM_BOKU_PREPARE_FAILED ()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			msg = protocol.ReadString(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteString(buffer, msg);
		}
	}
}
