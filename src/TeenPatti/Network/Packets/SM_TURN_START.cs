/*
 * Starts a player's turn: game id, seat, pot, which actions are allowed, the current stake and the
 * server turn end time. GetShowOptions folds the two show flags into one ShowOptions value.
 */
using System;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Network.Buffer;
using TeenPatti.Game;

namespace TeenPatti.Network.Packets {
	public class SM_TURN_START : BranoVex.Network.Packets.Packet {
		public long gameId;
		public byte currentPlayerSeat;
		public long pot;
		public int removed_currentStake;
		public bool betAllowed;
		public bool sideShowAllowed;
		public bool showAllowed;
		
		public long currentStake;
		public long serverTurnEndTime;
		
		public SM_TURN_START()  {
		}
		
		protected override void ReadPacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			gameId = protocol.ReadLong(buffer);
			currentPlayerSeat = protocol.ReadByte(buffer);
			pot = protocol.ReadLong(buffer);
			// removed_currentStake keeps its int slot before the flags, while the long
			// currentStake sits after them, next to serverTurnEndTime.
			removed_currentStake = protocol.ReadInt(buffer);
			betAllowed = protocol.ReadBool(buffer);
			sideShowAllowed = protocol.ReadBool(buffer);
			showAllowed = protocol.ReadBool(buffer);
			currentStake = protocol.ReadLong(buffer);
			serverTurnEndTime = protocol.ReadLong(buffer);
		}
		
		protected override void WritePacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			protocol.WriteLong(buffer, gameId);
			protocol.WriteByte(buffer, currentPlayerSeat);
			protocol.WriteLong(buffer, pot);
			protocol.WriteInt(buffer, removed_currentStake);
			protocol.WriteBool(buffer, betAllowed);
			protocol.WriteBool(buffer, sideShowAllowed);
			protocol.WriteBool(buffer, showAllowed);
			protocol.WriteLong(buffer, currentStake);
			protocol.WriteLong(buffer, serverTurnEndTime);
		}
		
		/// <summary>
		/// SHOW takes precedence over SIDESHOW. If showAllowed is true, the result is SHOW whatever
		/// sideShowAllowed holds; false and true gives SIDESHOW; both false gives NONE. betAllowed
		/// plays no part.
		/// </summary>
		public ShowOptions GetShowOptions() {
			ShowOptions options = ShowOptions.NONE;
			if(showAllowed) {
				options = ShowOptions.SHOW;
			} else if(sideShowAllowed) {
				options = ShowOptions.SIDESHOW;
			}
			return options;
		}
	}
}
