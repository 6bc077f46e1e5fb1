/*
 * Carries one int, minFbFriendsToLogIn, and nothing else. SM_INIT reads it as a framed nested
 * packet after its version list.
 */
using System;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Network.Buffer;

namespace TeenPatti.Network.Packets {
	public class InitConfig : BranoVex.Network.Packets.Packet {
        public int minFbFriendsToLogIn;
		
		public InitConfig()  {
		}
		
		protected override void ReadPacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
            minFbFriendsToLogIn = protocol.ReadInt(buffer);
		}
		
		protected override void WritePacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
            protocol.WriteInt(buffer, minFbFriendsToLogIn);
		}
	}
}
