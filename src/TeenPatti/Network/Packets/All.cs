/*
 * Defines server-to-client game messages, each a Packet subclass whose ReadPacketData and
 * WritePacketData overrides decode and encode its fields in one fixed order through the IProtocol
 * helpers. Plain values go out in field order, and byte arrays carry a short count then one byte
 * per item. Nested packets sit in a slot that starts with a short; on write the factory stamps
 * each nested packet with its packet id before its body. On read the factory builds the nested
 * packet, and the buffer is then moved to the slot's start plus the short read there.
 * SM_FULL_GAME_STATE, SM_GAME_START and SM_GAME_FINISHED also adapt their decoded fields to game
 * model interfaces and table data types.
 */
namespace TeenPatti.Network.Packets {
    using System;
    using BranoVex.Network;
    using BranoVex.Network.Buffer;
    using BranoVex.Network.Packets;
    
    
    /// <summary>
    /// Carries only a game id, so its body is exactly one long, written and read in a single step.
    /// </summary>
    public class SM_END_OF_BLINDS : Packet {
        
        public long gameId;
        
        public SM_END_OF_BLINDS() {
        }
        
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            this.gameId = protocol.ReadLong(buffer);
        }
        
        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            protocol.WriteLong(buffer, this.gameId);
        }
    }
    
    /// <summary>
    /// Wraps a variable-length list of nested PotAction packets, framed by a leading short count.
    /// </summary>
    public class SM_EXECUTE_POT_ACTIONS : Packet {
        
        public PotAction[] potActions;
        
        public SM_EXECUTE_POT_ACTIONS() {
        }
        
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            // The element count is read straight from the buffer as a short, so the list length is
            // bounded by what a short holds; a count of zero gives an empty array and the loop
            // never runs.
            this.potActions = new PotAction[buffer.getShort()];
            for (int i = 0; (i < this.potActions.Length); i = (i + 1)) {
                // The short before each element is treated as its length, and after the factory
                // builds the element the position is forced to start plus that length. The next
                // read then begins at the slot's end however many bytes CreatePacket consumed: a
                // length of 12 read when the position is 40 leaves the buffer at 52.
                int packetLength = protocol.ReadShort(buffer);
                int packetDataStart = buffer.Position;
                // The factory result is cast to PotAction, so a packet of any other type in this
                // slot makes the cast throw InvalidCastException.
                this.potActions[i] = ((PotAction)(pf.CreatePacket(buffer, null)));
                buffer.position((packetDataStart + packetLength));
            }
        }
        
        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            // The count goes out in the spot the reader takes it from; a null potActions array
            // throws here before any element is written.
            protocol.WriteShort(buffer, this.potActions.Length);
            for (int i = 0; (i < this.potActions.Length); i = (i + 1)) {
                // A short of 0 is written into the slot the reader uses as this element's length,
                // and the element's id and body follow it.
                protocol.WriteShort(buffer, 0);
                // The element is stamped with the id the factory maps to it before its body is
                // written, so the id on the wire follows the object's actual class.
                this.potActions[i].SetPacketId(pf.GetPacketId(this.potActions[i]));
                this.potActions[i].WritePacketBody(protocol, buffer, pf);
            }
        }
    }
    
    /// <summary>
    /// Names a seat in a given game, as one long followed by one byte.
    /// </summary>
    public class SM_FOLDED : Packet {
        
        public long gameId;
        
        public byte seatId;
        
        public SM_FOLDED() {
        }
        
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            this.gameId = protocol.ReadLong(buffer);
            this.seatId = protocol.ReadByte(buffer);
        }
        
        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            protocol.WriteLong(buffer, this.gameId);
            protocol.WriteByte(buffer, this.seatId);
        }
    }
    
    /// <summary>
    /// Snapshot of a whole game in progress, decoded in a fixed field order and also exposed
    /// through IFullGameInfo properties so callers can use it as a game model. No field is tagged
    /// on the wire, so the read and write methods must list the fields in exactly the same order.
    /// </summary>
    public class SM_FULL_GAME_STATE : Packet, TeenPatti.Game.Model.IFullGameInfo {
        
        public long gameId;
        
        public byte dealerSeat;
        
        public GamerInfo[] gamers;
        
        public byte currentGamerSeat;
        
        public long totalChipsInAllPots;
        
        /// <summary>
        /// An int kept in the wire layout between the pot total and the permission flags; the
        /// CurrentStake property returns the long currentStake read later, not this field.
        /// </summary>
        public int removed_currentStake;
        
        public bool betAllowed;
        
        public bool sideShowAllowed;
        
        public bool showAllowed;
        
        /// <summary>
        /// Decoded as one nested packet; IsSideShowActive distinguishes the ActiveSideShowData
        /// subtype from other SideShowData instances.
        /// </summary>
        public SideShowData sideShow;
        
        public long timeOutDelay;
        
        public TeenPatti.Game.TeenPattiGameType gameType;
        
        public long currentStake;
        
        public PotInfo[] pots;
        
        public SM_FULL_GAME_STATE() {
        }
        
        /// <summary>
        /// Each read here is paired with the write at the same position in WritePacketData; reading
        /// one field too early or late shifts every field after it.
        /// </summary>
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            this.gameId = protocol.ReadLong(buffer);
            this.dealerSeat = protocol.ReadByte(buffer);
            // Gamers come first after the dealer seat, as a counted list of nested GamerInfo
            // packets, each skipped to its slot end by its length prefix.
            this.gamers = new GamerInfo[buffer.getShort()];
            for (int i = 0; (i < this.gamers.Length); i = (i + 1)) {
                int packetLength = protocol.ReadShort(buffer);
                int packetDataStart = buffer.Position;
                this.gamers[i] = ((GamerInfo)(pf.CreatePacket(buffer, null)));
                buffer.position((packetDataStart + packetLength));
            }
            this.currentGamerSeat = protocol.ReadByte(buffer);
            this.totalChipsInAllPots = protocol.ReadLong(buffer);
            this.removed_currentStake = protocol.ReadInt(buffer);
            this.betAllowed = protocol.ReadBool(buffer);
            this.sideShowAllowed = protocol.ReadBool(buffer);
            this.showAllowed = protocol.ReadBool(buffer);
            // The single side show object uses the same length-prefixed framing as list elements,
            // only without a count before it.
            int packetLength1 = protocol.ReadShort(buffer);
            int packetDataStart1 = buffer.Position;
            this.sideShow = ((SideShowData)(pf.CreatePacket(buffer, null)));
            buffer.position((packetDataStart1 + packetLength1));
            this.timeOutDelay = protocol.ReadLong(buffer);
            // ReadEnum is given the enum type to decode, while the writer emits this field as one
            // byte cast from the enum.
            this.gameType = ((TeenPatti.Game.TeenPattiGameType)(protocol.ReadEnum(buffer, typeof(TeenPatti.Game.TeenPattiGameType))));
            this.currentStake = protocol.ReadLong(buffer);
            // Pots are the last field, so any bytes after the final pot slot are left unread by
            // this method.
            this.pots = new PotInfo[buffer.getShort()];
            for (int i = 0; (i < this.pots.Length); i = (i + 1)) {
                int packetLength = protocol.ReadShort(buffer);
                int packetDataStart = buffer.Position;
                this.pots[i] = ((PotInfo)(pf.CreatePacket(buffer, null)));
                buffer.position((packetDataStart + packetLength));
            }
        }
        
        /// <summary>
        /// Write order mirrors ReadPacketData field by field; moving a line here without the
        /// matching read misaligns every later field.
        /// </summary>
        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            protocol.WriteLong(buffer, this.gameId);
            protocol.WriteByte(buffer, this.dealerSeat);
            protocol.WriteShort(buffer, this.gamers.Length);
            for (int i = 0; (i < this.gamers.Length); i = (i + 1)) {
                protocol.WriteShort(buffer, 0);
                this.gamers[i].SetPacketId(pf.GetPacketId(this.gamers[i]));
                this.gamers[i].WritePacketBody(protocol, buffer, pf);
            }
            protocol.WriteByte(buffer, this.currentGamerSeat);
            protocol.WriteLong(buffer, this.totalChipsInAllPots);
            // The int field keeps its four bytes in the layout even though the properties below
            // never expose it.
            protocol.WriteInt(buffer, this.removed_currentStake);
            protocol.WriteBool(buffer, this.betAllowed);
            protocol.WriteBool(buffer, this.sideShowAllowed);
            protocol.WriteBool(buffer, this.showAllowed);
            // The zero slot is written before SetPacketId is called, so a null sideShow throws
            // partway through the side show slot; writing needs a non-null side show.
            protocol.WriteShort(buffer, 0);
            this.sideShow.SetPacketId(pf.GetPacketId(this.sideShow));
            this.sideShow.WritePacketBody(protocol, buffer, pf);
            protocol.WriteLong(buffer, this.timeOutDelay);
            // The game type is narrowed to one byte, so enum values above 255 would wrap.
            protocol.WriteByte(buffer, ((byte)(this.gameType)));
            protocol.WriteLong(buffer, this.currentStake);
            protocol.WriteShort(buffer, this.pots.Length);
            for (int i = 0; (i < this.pots.Length); i = (i + 1)) {
                protocol.WriteShort(buffer, 0);
                this.pots[i].SetPacketId(pf.GetPacketId(this.pots[i]));
                this.pots[i].WritePacketBody(protocol, buffer, pf);
            }
        }
        
        public long GameId {
            get {
                return this.gameId;
            }
        }
        
        public byte DealerSeatId {
            get {
                return this.dealerSeat;
            }
        }
        
        public TeenPatti.Game.TeenPattiGameType GameType {
            get {
                return this.gameType;
            }
        }
        
        /// <summary>
        /// Returns the combined total across all pots, not the amount of any single entry in the
        /// pots array.
        /// </summary>
        public long TotalChipsInPot {
            get {
                return this.totalChipsInAllPots;
            }
        }
        
        public byte CurrentGamerSeat {
            get {
                return this.currentGamerSeat;
            }
        }
        
        public long CurrentStake {
            get {
                return this.currentStake;
            }
        }
        
        /// <summary>
        /// Returns the packet's own array, so changes made through it by a caller alter this
        /// packet's data.
        /// </summary>
        public GamerInfo[] Gamers {
            get {
                return this.gamers;
            }
        }
        
        public bool BetAllowed {
            get {
                return this.betAllowed;
            }
        }
        
        public bool SideShowAllowed {
            get {
                return this.sideShowAllowed;
            }
        }
        
        public bool ShowAllowed {
            get {
                return this.showAllowed;
            }
        }
        
        public SideShowData SideShow {
            get {
                return this.sideShow;
            }
        }
        
        public long TimeOutDelay {
            get {
                return this.timeOutDelay;
            }
        }
        
        /// <summary>
        /// Lists the seat id of every gamer in array order: for gamers at seats 2, 5 and 0 it
        /// returns {2, 5, 0}. A null gamers array makes Count throw ArgumentNullException.
        /// </summary>
        public byte[] GetActivePlayers() {
            byte[] activePlayers = new byte[System.Linq.Enumerable.Count<GamerInfo>(this.gamers)];
            int i = 0;
            // The lambda captures i and advances it once per gamer, so each seat lands in the next
            // free slot of the result.
            System.Array.ForEach<GamerInfo>(this.gamers, (gamerinfo) => 
                    {
                        activePlayers[i++] = gamerinfo.seatId;
                    });
            return activePlayers;
        }
        
        /// <summary>
        /// Picks one option, with show taking precedence. showAllowed true gives SHOW even if
        /// sideShowAllowed is also true, sideShowAllowed alone gives SIDESHOW, and neither gives
        /// NONE.
        /// </summary>
        public TeenPatti.Game.ShowOptions GetShowOptions() {
            TeenPatti.Game.ShowOptions so = TeenPatti.Game.ShowOptions.NONE;
            if (this.showAllowed) {
                so = TeenPatti.Game.ShowOptions.SHOW;
            }
            else {
                if (this.sideShowAllowed) {
                    so = TeenPatti.Game.ShowOptions.SIDESHOW;
                }
            }
            return so;
        }
        
        /// <summary>
        /// True only when the side show object is an ActiveSideShowData; a null side show or a
        /// plain SideShowData gives false.
        /// </summary>
        public bool IsSideShowActive() {
            return ((this.SideShow != null) 
                        && (this.SideShow is ActiveSideShowData));
        }
    }
    
    /// <summary>
    /// Reports a status for one seat in one game: a long game id, a byte seat id, then the status
    /// enum narrowed to one byte.
    /// </summary>
    public class SM_GAMER_STATUS_CHANGED : Packet {
        
        public long gameId;
        
        public byte seatId;
        
        public TeenPatti.Game.Gamer.GamerStatus status;
        
        public SM_GAMER_STATUS_CHANGED() {
        }
        
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            this.gameId = protocol.ReadLong(buffer);
            this.seatId = protocol.ReadByte(buffer);
            this.status = ((TeenPatti.Game.Gamer.GamerStatus)(protocol.ReadEnum(buffer, typeof(TeenPatti.Game.Gamer.GamerStatus))));
        }
        
        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            protocol.WriteLong(buffer, this.gameId);
            protocol.WriteByte(buffer, this.seatId);
            protocol.WriteByte(buffer, ((byte)(this.status)));
        }
    }
    
    /// <summary>
    /// Has the same fields and byte layout as SM_GAMER_STATUS_CHANGED; the two differ only as
    /// separate classes.
    /// </summary>
    public class SM_GAMER_STATUS_CHANGED_REMOVED_IN_1400 : Packet {
        
        public long gameId;
        
        public byte seatId;
        
        public TeenPatti.Game.Gamer.GamerStatus status;
        
        public SM_GAMER_STATUS_CHANGED_REMOVED_IN_1400() {
        }
        
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            this.gameId = protocol.ReadLong(buffer);
            this.seatId = protocol.ReadByte(buffer);
            this.status = ((TeenPatti.Game.Gamer.GamerStatus)(protocol.ReadEnum(buffer, typeof(TeenPatti.Game.Gamer.GamerStatus))));
        }
        
        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            protocol.WriteLong(buffer, this.gameId);
            protocol.WriteByte(buffer, this.seatId);
            protocol.WriteByte(buffer, ((byte)(this.status)));
        }
    }
    
    /// <summary>
    /// A one-byte reward type followed by the bonus amount as a long.
    /// </summary>
    public class SM_GAME_BONUS : Packet {
        
        public TeenPatti.Game.GameRewardType rewardType;
        
        public long bonus;
        
        public SM_GAME_BONUS() {
        }
        
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            this.rewardType = ((TeenPatti.Game.GameRewardType)(protocol.ReadEnum(buffer, typeof(TeenPatti.Game.GameRewardType))));
            this.bonus = protocol.ReadLong(buffer);
        }
        
        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            protocol.WriteByte(buffer, ((byte)(this.rewardType)));
            protocol.WriteLong(buffer, this.bonus);
        }
    }
    
    /// <summary>
    /// End-of-game results as two counted lists of nested packets, seat hands first and pot results
    /// second, plus helpers that turn them into table-level data.
    /// </summary>
    public class SM_GAME_FINISHED : Packet {
        
        public SeatHand[] seatHands;
        
        public PotResultPacketData[] potResults;
        
        public SM_GAME_FINISHED() {
        }
        
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            this.seatHands = new SeatHand[buffer.getShort()];
            for (int i = 0; (i < this.seatHands.Length); i = (i + 1)) {
                int packetLength = protocol.ReadShort(buffer);
                int packetDataStart = buffer.Position;
                this.seatHands[i] = ((SeatHand)(pf.CreatePacket(buffer, null)));
                buffer.position((packetDataStart + packetLength));
            }
            // The pot result count is read only after every seat hand slot has been skipped, so a
            // wrong length prefix in the first list misplaces this count.
            this.potResults = new PotResultPacketData[buffer.getShort()];
            for (int i = 0; (i < this.potResults.Length); i = (i + 1)) {
                int packetLength = protocol.ReadShort(buffer);
                int packetDataStart = buffer.Position;
                this.potResults[i] = ((PotResultPacketData)(pf.CreatePacket(buffer, null)));
                buffer.position((packetDataStart + packetLength));
            }
        }
        
        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            protocol.WriteShort(buffer, this.seatHands.Length);
            for (int i = 0; (i < this.seatHands.Length); i = (i + 1)) {
                protocol.WriteShort(buffer, 0);
                this.seatHands[i].SetPacketId(pf.GetPacketId(this.seatHands[i]));
                this.seatHands[i].WritePacketBody(protocol, buffer, pf);
            }
            protocol.WriteShort(buffer, this.potResults.Length);
            for (int i = 0; (i < this.potResults.Length); i = (i + 1)) {
                protocol.WriteShort(buffer, 0);
                this.potResults[i].SetPacketId(pf.GetPacketId(this.potResults[i]));
                this.potResults[i].WritePacketBody(protocol, buffer, pf);
            }
        }
        
        /// <summary>
        /// Builds one SeatData per seat hand in the same order, pairing each seat with its cards
        /// and always setting GamerStatus.SEEN, since this packet carries no status per seat.
        /// </summary>
        public TeenPatti.GameTable.ISeatData[] GetSeatData() {
            TeenPatti.GameTable.ISeatData[] result = new TeenPatti.GameTable.ISeatData[System.Linq.Enumerable.Count<SeatHand>(this.seatHands)];
            for (int i = 0; (i < System.Linq.Enumerable.Count<SeatHand>(this.seatHands)); i++) {
                SeatHand sh = this.seatHands[i];
                // hand.cards is cast to an ICard array; a null hand on any seat throws here and no
                // result is returned.
                TeenPatti.GameTable.PlayerSeat.SeatData sd = new TeenPatti.GameTable.PlayerSeat.SeatData(sh.seat, ((BranoVex.CardGame.Model.ICard[])(sh.hand.cards)), TeenPatti.Game.Gamer.GamerStatus.SEEN);
                result[i] = sd;
            }
            return result;
        }
        
        /// <summary>
        /// Turns each pot result into a PotData built from its involved seats, winner seats and
        /// chip count, keeping the packet's order; three pot results give an array of three.
        /// </summary>
        public TeenPatti.GameTable.IPotResult[] GetPotResults() {
            TeenPatti.GameTable.IPotResult[] result = new TeenPatti.GameTable.IPotResult[System.Linq.Enumerable.Count<PotResultPacketData>(this.potResults)];
            for (int i = 0; (i < System.Linq.Enumerable.Count<PotResultPacketData>(this.potResults)); i++) {
                PotResultPacketData pr = this.potResults[i];
                TeenPatti.GameTable.Winnings.PotData pd = new TeenPatti.GameTable.Winnings.PotData(pr.involvedSeats, pr.winnerSeats, pr.chipsInThisPot);
                result[i] = pd;
            }
            return result;
        }
    }
    
    /// <summary>
    /// A short count of winner seat bytes, then the pot size as one long: winners at seats 1 and 4
    /// with a pot of 500 encode as count 2, bytes 1 and 4, then 500.
    /// </summary>
    public class SM_GAME_FINISHED_REMOVED_IN_1400 : Packet {
        
        public byte[] winnerSeats;
        
        public long pot;
        
        public SM_GAME_FINISHED_REMOVED_IN_1400() {
        }
        
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            // Winner seats are plain bytes, so unlike nested packets they need no length prefix
            // per element.
            this.winnerSeats = new byte[buffer.getShort()];
            for (int i = 0; (i < this.winnerSeats.Length); i = (i + 1)) {
                this.winnerSeats[i] = protocol.ReadByte(buffer);
            }
            this.pot = protocol.ReadLong(buffer);
        }
        
        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            protocol.WriteShort(buffer, this.winnerSeats.Length);
            for (int i = 0; (i < this.winnerSeats.Length); i = (i + 1)) {
                protocol.WriteByte(buffer, this.winnerSeats[i]);
            }
            protocol.WriteLong(buffer, this.pot);
        }
    }
    
    /// <summary>
    /// Game id, dealer seat, the counted list of seats taking part and the game type, read back
    /// through IGameInfo.
    /// </summary>
    public class SM_GAME_START : Packet, TeenPatti.Game.Model.IGameInfo {
        
        public long gameId;
        
        public byte dealerSeat;
        
        public byte[] gamersSeats;
        
        public TeenPatti.Game.TeenPattiGameType gameType;
        
        public SM_GAME_START() {
        }
        
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            this.gameId = protocol.ReadLong(buffer);
            this.dealerSeat = protocol.ReadByte(buffer);
            // Seats are plain bytes after a short count, so an empty list is just a zero count
            // followed directly by the game type byte.
            this.gamersSeats = new byte[buffer.getShort()];
            for (int i = 0; (i < this.gamersSeats.Length); i = (i + 1)) {
                this.gamersSeats[i] = protocol.ReadByte(buffer);
            }
            this.gameType = ((TeenPatti.Game.TeenPattiGameType)(protocol.ReadEnum(buffer, typeof(TeenPatti.Game.TeenPattiGameType))));
        }
        
        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            protocol.WriteLong(buffer, this.gameId);
            protocol.WriteByte(buffer, this.dealerSeat);
            protocol.WriteShort(buffer, this.gamersSeats.Length);
            for (int i = 0; (i < this.gamersSeats.Length); i = (i + 1)) {
                protocol.WriteByte(buffer, this.gamersSeats[i]);
            }
            protocol.WriteByte(buffer, ((byte)(this.gameType)));
        }
        
        public long GameId {
            get {
                return this.gameId;
            }
        }
        
        public byte DealerSeatId {
            get {
                return this.dealerSeat;
            }
        }
        
        /// <summary>
        /// Returns the decoded seat array itself rather than a copy, so a caller's change to it
        /// alters this packet.
        /// </summary>
        public byte[] GetActivePlayers() {
            return this.gamersSeats;
        }
        
        public TeenPatti.Game.TeenPattiGameType GameType {
            get {
                return this.gameType;
            }
        }
    }
    
    /// <summary>
    /// A single long holding a chip amount.
    /// </summary>
    public class SM_INSUFFICIENT_TABLE_BALANCE : Packet {
        
        public long requiredChips;
        
        public SM_INSUFFICIENT_TABLE_BALANCE() {
        }
        
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            this.requiredChips = protocol.ReadLong(buffer);
        }
        
        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            protocol.WriteLong(buffer, this.requiredChips);
        }
    }
    
    /// <summary>
    /// A game id followed by one length-prefixed TeenpattiHand packet.
    /// </summary>
    public class SM_MY_CARDS : Packet {
        
        public long gameId;
        
        public TeenpattiHand hand;
        
        public SM_MY_CARDS() {
        }
        
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            this.gameId = protocol.ReadLong(buffer);
            int packetLength = protocol.ReadShort(buffer);
            int packetDataStart = buffer.Position;
            // The hand slot is framed like a list element, so after the factory reads the hand the
            // position moves to the slot's end given by the prefix.
            this.hand = ((TeenpattiHand)(pf.CreatePacket(buffer, null)));
            buffer.position((packetDataStart + packetLength));
        }
        
        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            protocol.WriteLong(buffer, this.gameId);
            // Zero is written in the hand's length slot, followed by the stamped id and the hand
            // body.
            protocol.WriteShort(buffer, 0);
            this.hand.SetPacketId(pf.GetPacketId(this.hand));
            this.hand.WritePacketBody(protocol, buffer, pf);
        }
    }
    
    /// <summary>
    /// Identifies a seat in a game, as one long and one byte.
    /// </summary>
    public class SM_PLAYER_SAW_CARDS : Packet {
        
        public long gameId;
        
        public byte seatId;
        
        public SM_PLAYER_SAW_CARDS() {
        }
        
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            this.gameId = protocol.ReadLong(buffer);
            this.seatId = protocol.ReadByte(buffer);
        }
        
        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            protocol.WriteLong(buffer, this.gameId);
            protocol.WriteByte(buffer, this.seatId);
        }
    }
    
    /// <summary>
    /// A counted list of nested SeatHand packets with no other fields, using the same SeatHand type
    /// as SM_GAME_FINISHED.
    /// </summary>
    public class SM_POT_OVERFLOW : Packet {
        
        public SeatHand[] slotHands;
        
        public SM_POT_OVERFLOW() {
        }
        
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            this.slotHands = new SeatHand[buffer.getShort()];
            for (int i = 0; (i < this.slotHands.Length); i = (i + 1)) {
                int packetLength = protocol.ReadShort(buffer);
                int packetDataStart = buffer.Position;
                this.slotHands[i] = ((SeatHand)(pf.CreatePacket(buffer, null)));
                buffer.position((packetDataStart + packetLength));
            }
        }
        
        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            protocol.WriteShort(buffer, this.slotHands.Length);
            for (int i = 0; (i < this.slotHands.Length); i = (i + 1)) {
                protocol.WriteShort(buffer, 0);
                this.slotHands[i].SetPacketId(pf.GetPacketId(this.slotHands[i]));
                this.slotHands[i].WritePacketBody(protocol, buffer, pf);
            }
        }
    }
    
    /// <summary>
    /// Two seat bytes and a flag come before a counted PotAction list, which uses the same framing
    /// as SM_EXECUTE_POT_ACTIONS.
    /// </summary>
    public class SM_SHOW_REQUESTED : Packet {
        
        public byte requestingSeatId;
        
        public byte otherSeatId;
        
        public bool allIn;
        
        public PotAction[] potActions;
        
        public SM_SHOW_REQUESTED() {
        }
        
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            this.requestingSeatId = protocol.ReadByte(buffer);
            this.otherSeatId = protocol.ReadByte(buffer);
            this.allIn = protocol.ReadBool(buffer);
            // The list count is read only after the two seat bytes and the flag, so the three
            // fixed fields take three bytes ahead of it in the order shown.
            this.potActions = new PotAction[buffer.getShort()];
            for (int i = 0; (i < this.potActions.Length); i = (i + 1)) {
                int packetLength = protocol.ReadShort(buffer);
                int packetDataStart = buffer.Position;
                this.potActions[i] = ((PotAction)(pf.CreatePacket(buffer, null)));
                buffer.position((packetDataStart + packetLength));
            }
        }
        
        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            protocol.WriteByte(buffer, this.requestingSeatId);
            protocol.WriteByte(buffer, this.otherSeatId);
            protocol.WriteBool(buffer, this.allIn);
            protocol.WriteShort(buffer, this.potActions.Length);
            for (int i = 0; (i < this.potActions.Length); i = (i + 1)) {
                protocol.WriteShort(buffer, 0);
                this.potActions[i].SetPacketId(pf.GetPacketId(this.potActions[i]));
                this.potActions[i].WritePacketBody(protocol, buffer, pf);
            }
        }
    }
    
    /// <summary>
    /// Both hands of a show with their seats, the winner seat and a cost as a four-byte int; each
    /// hand is a length-prefixed nested packet placed right after its own seat byte.
    /// </summary>
    public class SM_SHOW_RESULT_REMOVED_IN_1400 : Packet {
        
        public long gameId;
        
        public byte requestingSeatId;
        
        public TeenpattiHand requestingHand;
        
        public byte otherSeatId;
        
        public TeenpattiHand otherHand;
        
        public byte winnerSeat;
        
        public int cost;
        
        public SM_SHOW_RESULT_REMOVED_IN_1400() {
        }
        
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            this.gameId = protocol.ReadLong(buffer);
            this.requestingSeatId = protocol.ReadByte(buffer);
            int packetLength = protocol.ReadShort(buffer);
            int packetDataStart = buffer.Position;
            this.requestingHand = ((TeenpattiHand)(pf.CreatePacket(buffer, null)));
            buffer.position((packetDataStart + packetLength));
            this.otherSeatId = protocol.ReadByte(buffer);
            // The second hand is framed like the first, and its slot starts right after the other
            // seat byte.
            int packetLength1 = protocol.ReadShort(buffer);
            int packetDataStart1 = buffer.Position;
            this.otherHand = ((TeenpattiHand)(pf.CreatePacket(buffer, null)));
            buffer.position((packetDataStart1 + packetLength1));
            // Winner seat and cost come only after both hand slots, so both length prefixes must
            // be right for these two fields to line up.
            this.winnerSeat = protocol.ReadByte(buffer);
            this.cost = protocol.ReadInt(buffer);
        }
        
        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            protocol.WriteLong(buffer, this.gameId);
            protocol.WriteByte(buffer, this.requestingSeatId);
            protocol.WriteShort(buffer, 0);
            this.requestingHand.SetPacketId(pf.GetPacketId(this.requestingHand));
            this.requestingHand.WritePacketBody(protocol, buffer, pf);
            protocol.WriteByte(buffer, this.otherSeatId);
            protocol.WriteShort(buffer, 0);
            this.otherHand.SetPacketId(pf.GetPacketId(this.otherHand));
            this.otherHand.WritePacketBody(protocol, buffer, pf);
            protocol.WriteByte(buffer, this.winnerSeat);
            protocol.WriteInt(buffer, this.cost);
        }
    }
    
    /// <summary>
    /// Carries no fields: both overrides read and write nothing, so the body is empty and the
    /// message is told apart by its type alone.
    /// </summary>
    public class SM_SIDESHOW_ENABLED : Packet {
        
        public SM_SIDESHOW_ENABLED() {
        }
        
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
        }
        
        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
        }
    }
    
    /// <summary>
    /// Game id, requester seat, requested seat and winner seat, in that order.
    /// </summary>
    public class SM_SIDE_SHOW_ACCEPTED : Packet {
        
        public long gameId;
        
        public byte requesterSeatId;
        
        public byte requestedSeatId;
        
        public byte winnerSeat;
        
        public SM_SIDE_SHOW_ACCEPTED() {
        }
        
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            this.gameId = protocol.ReadLong(buffer);
            this.requesterSeatId = protocol.ReadByte(buffer);
            this.requestedSeatId = protocol.ReadByte(buffer);
            this.winnerSeat = protocol.ReadByte(buffer);
        }
        
        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            protocol.WriteLong(buffer, this.gameId);
            protocol.WriteByte(buffer, this.requesterSeatId);
            protocol.WriteByte(buffer, this.requestedSeatId);
            protocol.WriteByte(buffer, this.winnerSeat);
        }
    }
    
    /// <summary>
    /// Two length-prefixed TeenpattiHand packets, requester first and requested second, with no
    /// seat or game id.
    /// </summary>
    public class SM_SIDE_SHOW_ACCEPTED_DETAILS : Packet {
        
        public TeenpattiHand requesterHand;
        
        public TeenpattiHand requestedHand;
        
        public SM_SIDE_SHOW_ACCEPTED_DETAILS() {
        }
        
        /// <summary>
        /// Each hand has its own length and start pair, and the second prefix is read only after
        /// the position moves to the end of the first hand's slot.
        /// </summary>
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            int packetLength = protocol.ReadShort(buffer);
            int packetDataStart = buffer.Position;
            this.requesterHand = ((TeenpattiHand)(pf.CreatePacket(buffer, null)));
            buffer.position((packetDataStart + packetLength));
            int packetLength1 = protocol.ReadShort(buffer);
            int packetDataStart1 = buffer.Position;
            this.requestedHand = ((TeenpattiHand)(pf.CreatePacket(buffer, null)));
            buffer.position((packetDataStart1 + packetLength1));
        }
        
        /// <summary>
        /// A null requester hand throws after its zero slot is written, so writing needs both hands
        /// set.
        /// </summary>
        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            protocol.WriteShort(buffer, 0);
            this.requesterHand.SetPacketId(pf.GetPacketId(this.requesterHand));
            this.requesterHand.WritePacketBody(protocol, buffer, pf);
            protocol.WriteShort(buffer, 0);
            this.requestedHand.SetPacketId(pf.GetPacketId(this.requestedHand));
            this.requestedHand.WritePacketBody(protocol, buffer, pf);
        }
    }
    
    /// <summary>
    /// Game id followed by the requester and requested seats, with no winner field.
    /// </summary>
    public class SM_SIDE_SHOW_REJECTED : Packet {
        
        public long gameId;
        
        public byte requesterSeat;
        
        public byte requestedSeat;
        
        public SM_SIDE_SHOW_REJECTED() {
        }
        
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            this.gameId = protocol.ReadLong(buffer);
            this.requesterSeat = protocol.ReadByte(buffer);
            this.requestedSeat = protocol.ReadByte(buffer);
        }
        
        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf) {
            protocol.WriteLong(buffer, this.gameId);
            protocol.WriteByte(buffer, this.requesterSeat);
            protocol.WriteByte(buffer, this.requestedSeat);
        }
    }
}
