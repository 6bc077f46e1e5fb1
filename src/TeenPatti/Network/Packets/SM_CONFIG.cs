/*
 * Carries the server's feature switches for the client: sixteen bools, one string and a block of
 * ad settings, all read and written in one fixed order. No field carries a tag, so position alone
 * identifies each value, and the read and write lists must change together.
 */
using System;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Network.Buffer;

namespace TeenPatti.Network.Packets {
	public class SM_CONFIG : BranoVex.Network.Packets.Packet {
		public bool nonLimitTables;
		public bool fairDealTables;
		public bool muflisGameTypeTables;
		public bool bestOfFourGameTypeTables;
		public bool imagineOneGameTypeTables;
		public bool royalGameTypeTables;
		public bool royalPrivateTables;
		public bool nonLimitPrivateTables;
        /// <summary>
        /// sweepstakesTileText sits among the bools. On the wire it follows sweepstakesTileEnabled
        /// and comes ahead of privateTablesEnabled.
        /// </summary>
        public bool sweepstakesTileEnabled;
        public string sweepstakesTileText;

		public bool privateTablesEnabled;
		public bool hukamGameTypeTables;

		public bool sng;

		public bool displayFreeChipsLobbyTile;
		
		public bool invitationToLimitedTableEnabled;
		public bool invitationToNonLimitedTableEnabled;
		
		/// <summary>
		/// The ad settings follow all sixteen bools, in this order: three int counts, a long
		/// threshold and a float amount.
		/// </summary>
		public bool adMobEnabled;
		public int adMobShowBannerAdEveryXGames;
		public int adMobShowBannerAdForSeconds;
		public int adMobShowInterstitalAdEveryXGames;
		public long adMobShowToPlayerThatRegisteredAfterTimeStamp;
		public float adMobDollarsSpentToHideAds;
		
		public SM_CONFIG() {
        }
		
		/// <summary>
		/// The layout is nine bools, the sweepstakes text, seven more bools, three ints, a long and
		/// a float. A reader expecting a bool where the string starts would misalign every later
		/// field.
		/// </summary>
		protected override void ReadPacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
            nonLimitTables = protocol.ReadBool(buffer);
			fairDealTables = protocol.ReadBool(buffer);
			muflisGameTypeTables = protocol.ReadBool(buffer);
        bestOfFourGameTypeTables = protocol.ReadBool(buffer);
        imagineOneGameTypeTables = protocol.ReadBool(buffer);
        royalGameTypeTables = protocol.ReadBool(buffer);
        royalPrivateTables = protocol.ReadBool(buffer);
        nonLimitPrivateTables = protocol.ReadBool(buffer);
        // sweepstakesTileEnabled is the ninth bool. The string after it is read whether the flag
        // is true or false, so both are always present.
        sweepstakesTileEnabled = protocol.ReadBool(buffer);
        sweepstakesTileText = protocol.ReadString(buffer);
        privateTablesEnabled = protocol.ReadBool(buffer);
        hukamGameTypeTables = protocol.ReadBool(buffer);
        sng = protocol.ReadBool(buffer);
        displayFreeChipsLobbyTile = protocol.ReadBool(buffer);
        invitationToLimitedTableEnabled = protocol.ReadBool(buffer);
        invitationToNonLimitedTableEnabled = protocol.ReadBool(buffer);
        // adMobEnabled is the last bool, and the ad values after it are read whether it is true or
        // false.
        adMobEnabled = protocol.ReadBool(buffer);
        adMobShowBannerAdEveryXGames = protocol.ReadInt(buffer);
        adMobShowBannerAdForSeconds = protocol.ReadInt(buffer);
        adMobShowInterstitalAdEveryXGames = protocol.ReadInt(buffer);
        adMobShowToPlayerThatRegisteredAfterTimeStamp = protocol.ReadLong(buffer);
        adMobDollarsSpentToHideAds = protocol.ReadFloat(buffer);
		}
		
		/// <summary>
		/// Mirrors ReadPacketData line for line. Adding a field means inserting it at the same
		/// position in both methods and in the peer's code.
		/// </summary>
		protected override void WritePacketData(BranoVex.Network.IProtocol protocol, BranoVex.Network.Buffer.ByteBuffer buffer, BranoVex.Network.Packets.IPacketFactory pf) {
			protocol.WriteBool(buffer, nonLimitTables);
			protocol.WriteBool(buffer, fairDealTables);
			protocol.WriteBool(buffer, muflisGameTypeTables);
			protocol.WriteBool(buffer, bestOfFourGameTypeTables);
			protocol.WriteBool(buffer, imagineOneGameTypeTables);
			protocol.WriteBool(buffer, royalGameTypeTables);
			protocol.WriteBool(buffer, royalPrivateTables);
			protocol.WriteBool(buffer, nonLimitPrivateTables);
			protocol.WriteBool(buffer, sweepstakesTileEnabled);
			protocol.WriteString(buffer, sweepstakesTileText);
			protocol.WriteBool(buffer, privateTablesEnabled);
			protocol.WriteBool(buffer, hukamGameTypeTables);
			protocol.WriteBool(buffer, sng);
			protocol.WriteBool(buffer, displayFreeChipsLobbyTile);
			protocol.WriteBool(buffer, invitationToLimitedTableEnabled);
			protocol.WriteBool(buffer, invitationToNonLimitedTableEnabled);
			protocol.WriteBool(buffer, adMobEnabled);
			protocol.WriteInt(buffer, adMobShowBannerAdEveryXGames);
			protocol.WriteInt(buffer, adMobShowBannerAdForSeconds);
			protocol.WriteInt(buffer, adMobShowInterstitalAdEveryXGames);
			protocol.WriteLong(buffer, adMobShowToPlayerThatRegisteredAfterTimeStamp);
			protocol.WriteFloat(buffer, adMobDollarsSpentToHideAds);
		}
	}
}
