/*
 * Packet whose body is a single int avatarId. Nothing else is serialized, so any extra field needs
 * matching read and write calls.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class CM_CHANGE_AVATAR : Packet
	{
		public int avatarId;

		public CM_CHANGE_AVATAR ()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			avatarId = protocol.ReadInt(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteInt(buffer, avatarId);
		}
	}
}
