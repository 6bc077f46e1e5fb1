/*
 * Per-seat game state for one round. Seat index and number are fixed, betting flags change during
 * play, and player stat, info and image are read through the wrapped player data. A seat built
 * without player data reports IsEmpty.
 */
using BranoVex.CardGame.Model;
using BranoVex.Player;
using TeenPatti.Player;
using BranoVex.Data;
using CmnTools.Suice;
using TeenPatti.GameTable.Interface;

namespace TeenPatti.GameTable.PlayerSeat
{
	public class PlayerGameData : IPlayerGameData
	{
		IPlayerData playerData;

		public PlayerGameData(IPlayerData playerData, byte seatIndex, int seatNumber) : this(seatIndex, seatNumber)
		{
			this.playerData = playerData;
		}

		public PlayerGameData(byte seatIndex, int seatNumber)
		{
			SeatIndex = seatIndex;
			SeatNumber = seatNumber;
		}

		public IPlayerStat PlayerStat{ get {return playerData.PlayerStat;}}
		public IPlayerInfo PlayerInfo{ get {return playerData.PlayerInfo;}}
		public IPlayerImage PlayerImage{ get {return playerData.PlayerImage;}}

		public long LastBet{ get; set; }

		public bool IsSNG { get; set; }

		public bool IsSeen { get; set; }

		public bool IsFolded { get; set; }

		public bool IsEmpty {
			get{
				return playerData == null;
			}
		}

		public byte SeatIndex {get; private set;}
		public int SeatNumber {get; private set;}

		/// <summary>
		/// Clears the round flags only; the seat, the player data and IsSNG are kept.
		/// </summary>
		public void ResetPlayerData ()
		{
			LastBet = 0;
			IsSeen = false;
			IsFolded = false;
		}
	}
}
