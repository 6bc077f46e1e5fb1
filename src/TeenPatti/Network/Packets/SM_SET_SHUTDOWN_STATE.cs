/*
 * Carries one bool, shutdown, as the entire body. The reader takes whatever value arrives, so the
 * same packet type can set the state either way.
 */
using System;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Network.Buffer;

namespace TeenPatti.Network.Packets {
	public class SM_SET_SHUTDOWN_STATE : BranoVex.Network.Packets.Packet {
		public bool shutdown;
		
		public SM_SET_SHUTDOWN_STATE()  {
		}
		
		protected override void ReadPacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			shutdown = protocol.ReadBool(buffer);
		}
		
		protected override void WritePacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			protocol.WriteBool(buffer, shutdown);
		}
	}
}
