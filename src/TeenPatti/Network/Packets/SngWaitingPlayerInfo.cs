/*
 * Holds one waiting player's id, user name and avatar id. It is read and written in that order and
 * exposed read-only through ISngWaitingPlayerInfo.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

using TeenPatti.SNG;

namespace TeenPatti.Network.Packets {
	public class SngWaitingPlayerInfo : Packet, ISngWaitingPlayerInfo {
		public long playerId;
		public string userName;
		public int avatarId;
		public SngWaitingPlayerInfo() {
		}
		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			this.playerId = protocol.ReadLong (buffer);
			// The user name lies between two fixed-width fields, so its string encoding decides
			// where avatarId begins.
			this.userName = protocol.ReadString (buffer);
			this.avatarId = protocol.ReadInt (buffer);
		}
		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			protocol.WriteLong (buffer, playerId);
			protocol.WriteString (buffer, userName);
			protocol.WriteInt (buffer, avatarId);
		}
		/// <summary>
		/// Each getter returns the field as last set by ReadPacketData or by direct assignment.
		/// </summary>
		public long PlayerId {
			get {
				return this.playerId;
			}
		}
		public string UserName {
			get {
				return this.userName;
			}
		}
		public int AvatarId {
			get {
				return this.avatarId;
			}
		}
	}
}
