/*
 * One leaderboard row: a name, a long removed_facebookId slot, the ranked value, the player id, a
 * level and a string facebookId, in that wire order.
 */
using System;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Network.Buffer;


namespace TeenPatti.Network.Packets {
	public class LeaderBoardPlayer : BranoVex.Network.Packets.Packet {
		public string playerName;
		public long removed_facebookId;
		public long value;
		public long playerId;

        public int level;
        public string facebookId;
		
		public LeaderBoardPlayer ()  {
		}
		
		protected override void ReadPacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			playerName = protocol.ReadString(buffer);
			// removed_facebookId is still read and written. Dropping it from only one side would
			// shift value, playerId and every field after them.
			removed_facebookId = protocol.ReadLong(buffer);
			value = protocol.ReadLong(buffer);
			playerId = protocol.ReadLong(buffer);
            level = protocol.ReadInt(buffer);
            facebookId = protocol.ReadString(buffer);
		}
		
		protected override void WritePacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			protocol.WriteString(buffer, playerName);
			protocol.WriteLong(buffer, removed_facebookId);
			protocol.WriteLong(buffer, value);
			protocol.WriteLong(buffer, playerId);
            protocol.WriteInt(buffer, level);
            protocol.WriteString(buffer, facebookId);

		}
	}
}
