/*
 * Reports a player's sng finish. It carries a byte position, a reward type and a long reward
 * value, in that order for both read and write.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

using TeenPatti.Store;

namespace TeenPatti.Network.Packets {
	public class SM_SNG_RESULT : Packet {
		public byte position;
		public CostType rewardType;
		public long rewardValue;
		public SM_SNG_RESULT() {
		}
		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			this.position = protocol.ReadByte (buffer);
			this.rewardType = (CostType) protocol.ReadEnum(buffer, typeof(CostType));
			this.rewardValue = protocol.ReadLong (buffer);
		}
		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			protocol.WriteByte (buffer, position);
			// The reward type goes out as one byte through a cast, so only values that fit in a
			// byte keep their meaning.
			protocol.WriteByte (buffer, (byte) this.rewardType);
			protocol.WriteLong (buffer, rewardValue);
		}
	}
}
