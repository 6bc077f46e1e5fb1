/*
 * Holds one sng template and exposes it through ISNGTemplateData. It is read and written as a flat
 * record whose rewards are a short-counted byte array, and it adds two derived totals and a
 * colon-joined text form.
 */
using System;
using System.Linq;

using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

using TeenPatti.Game;
using TeenPatti.Store;
using TeenPatti.SNG;

namespace TeenPatti.Network.Packets {
	/// <summary>
	/// Each property returns its backing field directly, so the packet fields are the single source
	/// for both wire data and interface callers.
	/// </summary>
	public class SngTemplatePD : Packet, ISNGTemplateData {
		public int id;
		public TeenPattiGameType gameType;
		public bool limitedTable;
		public CostType buyInType;
		public long buyInValue;
		public int fee;
		public byte playerCnt;
		public byte[] winnerRewards;
		public SngTemplatePD() {
		}
		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			this.id = protocol.ReadInt (buffer);
			this.gameType = (TeenPattiGameType) protocol.ReadEnum(buffer, typeof(TeenPattiGameType));
			this.limitedTable = protocol.ReadBool (buffer);
			// buyInType is read through ReadEnum and written as one byte, the same pattern used
			// for gameType.
			this.buyInType = (CostType) protocol.ReadEnum(buffer, typeof(CostType));
			this.buyInValue = protocol.ReadLong (buffer);
			this.fee = protocol.ReadInt (buffer);
			this.playerCnt = protocol.ReadByte (buffer);
			// The reward count is a short, and each reward is one byte, limiting each entry to the
			// range 0 to 255.
			this.winnerRewards = new byte[(int) buffer.getShort()];
			for (int i = 0; i < winnerRewards.Length; ++i) {
				winnerRewards [i] = protocol.ReadByte (buffer);
			}
		}
		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
			protocol.WriteInt (buffer, this.id);
			// gameType and buyInType are cast to byte, so only their low eight bits are written.
			protocol.WriteByte (buffer, (byte) this.gameType);
			protocol.WriteBool (buffer, limitedTable);
			protocol.WriteByte (buffer, (byte) this.buyInType);
			protocol.WriteLong (buffer, this.buyInValue);
			protocol.WriteInt (buffer, this.fee);
			protocol.WriteByte (buffer, this.playerCnt);
			// Throws NullReferenceException if winnerRewards is null.
			protocol.WriteShort (buffer, this.winnerRewards.Length);
			for (int i = 0; i < this.winnerRewards.Length; ++i) {
				protocol.WriteByte (buffer, winnerRewards [i]);
			}
		}
		public int Id {
			get {
				return this.id;
			}
		}
		public TeenPattiGameType GameType {
			get {
				return this.gameType;
			}
		}
		public bool LimitedTable {
			get {
				return this.limitedTable;
			}
		}
		public CostType BuyInType {
			get {
				return this.buyInType;
			}
		}
		public long BuyInValue {
			get {
				return this.buyInValue;
			}
		}
		public int Fee {
			get {
				return this.fee;
			}
		}
		public byte PlayerCount {
			get {
				return this.playerCnt;
			}
		}
		/// <summary>
		/// Returns the array itself, so a caller that changes its elements changes this template's
		/// data.
		/// </summary>
		public byte[] WinnerRewards {
			get {
				return this.winnerRewards;
			}
		}

		/// <summary>
		/// Multiplies buy-in by player count. For example, a buy-in of 500 with 4 players gives
		/// 2000, and a player count of 0 gives 0.
		/// </summary>
		public long GetTotalWinningAmount() {
			return this.BuyInValue * this.PlayerCount;
		}
		/// <summary>
		/// Adds the fee to the buy-in. For example, a buy-in of 500 with a fee of 50 gives 550.
		/// </summary>
		public long GetTotalPlayerCost() {
			return this.BuyInValue + this.Fee;
		}
		/// <summary>
		/// Joins id, game type, buy-in type, buy-in value, fee, player count and the number of
		/// rewards with colons. LINQ's Count throws ArgumentNullException if winnerRewards is null.
		/// </summary>
		public override string ToString() {
			return this.Id + ":" + this.GameType + ":" +
				this.BuyInType + ":" + this.BuyInValue + ":" + this.Fee + ":" + this.PlayerCount + ":" +
				this.WinnerRewards.Count ();
		}
	}
}
