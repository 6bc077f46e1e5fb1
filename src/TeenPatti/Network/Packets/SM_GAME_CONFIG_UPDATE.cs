/*
 * Wraps a TeenpattiGameConfig as a nested packet: a short slot read as its length, then the config
 * body written with its factory-assigned id.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets {
	public class SM_GAME_CONFIG_UPDATE : Packet
	{
		public TeenpattiGameConfig config;

		public SM_GAME_CONFIG_UPDATE() : base()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			int subpacketLength_1 = protocol.ReadShort(buffer);
			int subpacketStart_1 = buffer.Position;
			config = (TeenpattiGameConfig)pf.CreatePacket(buffer, null);
			// Jumping to the start plus the declared length leaves the position at the end of the
			// config, even if the config parser read less.
			buffer.position(subpacketStart_1 + subpacketLength_1);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) 
		{
			protocol.WriteShort(buffer, 0);
			config.SetPacketId(pf.GetPacketId(config));
			config.WritePacketBody(protocol, buffer, pf);
		}
	}
}
