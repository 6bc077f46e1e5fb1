/*
 * Has no body fields. Both serialization methods are empty, so this class adds nothing to the
 * packet body.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class SM_CHANGE_DEALER_FAILED : Packet
	{
		public SM_CHANGE_DEALER_FAILED()
			: base()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
		}
	}
}
