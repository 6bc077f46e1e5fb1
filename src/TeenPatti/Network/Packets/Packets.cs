/*
 * Defines the binary messages exchanged between client and server, each a Packet subclass holding
 * public fields. Every class writes its fields through IProtocol in WritePacketData and reads them
 * back in the same order in ReadPacketData, so the two methods of a class must stay in step field
 * for field. Nested packets (day bonuses, the daily reward config, the biggest hand) go through
 * the IPacketFactory. On write the factory gives the nested packet its id and a short length slot
 * comes before it. On read the factory builds the nested packet and the buffer is repositioned
 * using that length. Several authentication layouts exist side by side, some flat and some
 * inherited from a shared base.
 */
using System;
using BranoVex.Network.Packets;
using BranoVex.Network.Buffer;
using BranoVex.Network;
using BranoVex.Auth;
using BranoVex.Player;
using BranoVex.State;
using TeenPatti.Game;
using TeenPatti.Player;

namespace TeenPatti.Network.Packets
{
    /// <summary>
    /// Shared authentication layout inherited by CM_DEVICE_AUTH_REMOVED_IN_156 and
    /// CM_FACEBOOK_AUTH_REMOVED_IN_156. Those classes call into this base, so its eight fields
    /// follow any field a derived class writes first. Unlike its derived classes, it is not marked
    /// PreloadingPacket.
    /// </summary>
    public class CM_AUTH_BASE_REMOVED_IN_156  : Packet
    {
        public DeviceType deviceType;
        public String deviceId;
        public Boolean resumingGame;
        public String adKey;
        public Int32 clientVersion;
        public Int64 localTime;

        public Int16 countryCode;

        public String pushNotificationKey;

        
        public CM_AUTH_BASE_REMOVED_IN_156()
        {
        }

        /// <summary>
        /// Fields are read in exactly the order WritePacketData emits them: device type, device id,
        /// resume flag, ad key, client version, local time, country code, push key. Adding or
        /// moving a field on only one side shifts every later read onto the wrong bytes.
        /// </summary>
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            deviceType = (DeviceType)protocol.ReadEnum(buffer, typeof(DeviceType));
            deviceId = protocol.ReadString(buffer);
            resumingGame = protocol.ReadBool(buffer);
            adKey = protocol.ReadString(buffer);
            clientVersion = protocol.ReadInt(buffer);
            localTime = protocol.ReadLong(buffer);

            countryCode = protocol.ReadShort(buffer);

            pushNotificationKey = protocol.ReadString(buffer);

        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            // The enum is narrowed to a single byte here, and ReadEnum on the read side decodes it
            // back into DeviceType, so DeviceType values must fit in a byte to round-trip.
            protocol.WriteByte(buffer, (Byte)deviceType);
            protocol.WriteString(buffer, deviceId);
            protocol.WriteBool(buffer, resumingGame);
            protocol.WriteString(buffer, adKey);
            protocol.WriteInt(buffer, clientVersion);
            protocol.WriteLong(buffer, localTime);

            // The country code travels as a short, between the long local time and the trailing
            // push key string.
            protocol.WriteShort(buffer, countryCode);

            protocol.WriteString(buffer, pushNotificationKey);

        }
    }

    /// <summary>
    /// Current device login message, with no fields of its own; its body is entirely the
    /// CM_AUTH_BASE layout.
    /// </summary>
    public class CM_DEVICE_AUTH  : CM_AUTH_BASE , PreloadingPacket
    {
        
        public CM_DEVICE_AUTH()
        {
        }

        /// <summary>
        /// Delegating both directions to the base keeps this packet byte-for-byte identical to the
        /// shared auth layout.
        /// </summary>
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            base.ReadPacketData(protocol, buffer, pf);

        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            base.WritePacketData(protocol, buffer, pf);

        }
    }

    /// <summary>
    /// Flat device login layout with five fields and no local time, country code or push key, so
    /// its bytes cannot be read with the CM_AUTH_BASE_REMOVED_IN_156 layout.
    /// </summary>
    public class CM_DEVICE_AUTH_REMOVED_IN_1400  : Packet , PreloadingPacket
    {
        public DeviceType deviceType;
        public String deviceId;
        public Boolean resumingGame;
        public String adKey;
        public Int32 clientVersion;

        
        public CM_DEVICE_AUTH_REMOVED_IN_1400()
        {
        }

        /// <summary>
        /// The order is type, id, resume flag, ad key, version, and it must mirror WritePacketData
        /// below.
        /// </summary>
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            deviceType = (DeviceType)protocol.ReadEnum(buffer, typeof(DeviceType));
            deviceId = protocol.ReadString(buffer);
            resumingGame = protocol.ReadBool(buffer);
            adKey = protocol.ReadString(buffer);
            clientVersion = protocol.ReadInt(buffer);

        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteByte(buffer, (Byte)deviceType);
            protocol.WriteString(buffer, deviceId);
            protocol.WriteBool(buffer, resumingGame);
            protocol.WriteString(buffer, adKey);
            protocol.WriteInt(buffer, clientVersion);

        }
    }

    /// <summary>
    /// Device login on the _REMOVED_IN_156 base; it adds nothing, so its body is exactly the eight
    /// base fields.
    /// </summary>
    public class CM_DEVICE_AUTH_REMOVED_IN_156  : CM_AUTH_BASE_REMOVED_IN_156 , PreloadingPacket
    {
        
        public CM_DEVICE_AUTH_REMOVED_IN_156()
        {
        }

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            base.ReadPacketData(protocol, buffer, pf);

        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            base.WritePacketData(protocol, buffer, pf);

        }
    }

    /// <summary>
    /// Facebook login on the current base. The token is the only extra field and it comes before
    /// all the inherited fields on the wire.
    /// </summary>
    public class CM_FACEBOOK_AUTH  : CM_AUTH_BASE , PreloadingPacket
    {
        public String fbAuthToken;
        
        public CM_FACEBOOK_AUTH()
        {
        }

        /// <summary>
        /// The token is read before calling base, matching WritePacketData. Swapping the two calls
        /// on either side would make the reader treat the token bytes as the start of the base
        /// fields.
        /// </summary>
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            fbAuthToken = protocol.ReadString(buffer);
            base.ReadPacketData(protocol, buffer, pf);

        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteString(buffer, fbAuthToken);
            base.WritePacketData(protocol, buffer, pf);

        }
    }

    /// <summary>
    /// Flat Facebook layout in which the token sits between the device type and the device id. This
    /// differs from the inherited Facebook variants, which put the token first.
    /// </summary>
    public class CM_FACEBOOK_AUTH_REMOVED_IN_1400  : Packet , PreloadingPacket
    {
        public DeviceType deviceType;
        public String fbAuthToken;
        public String deviceId;
        public Boolean resumingGame;
        public String adKey;
        public Int32 clientVersion;
        
        public CM_FACEBOOK_AUTH_REMOVED_IN_1400()
        {
        }

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            // The read order must mirror the write below: type byte, token, device id, resume
            // flag, ad key, version.
            deviceType = (DeviceType)protocol.ReadEnum(buffer, typeof(DeviceType));
            fbAuthToken = protocol.ReadString(buffer);
            deviceId = protocol.ReadString(buffer);
            resumingGame = protocol.ReadBool(buffer);
            adKey = protocol.ReadString(buffer);
            clientVersion = protocol.ReadInt(buffer);

        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteByte(buffer, (Byte)deviceType);
            protocol.WriteString(buffer, fbAuthToken);
            protocol.WriteString(buffer, deviceId);
            protocol.WriteBool(buffer, resumingGame);
            protocol.WriteString(buffer, adKey);
            protocol.WriteInt(buffer, clientVersion);

        }
    }

    /// <summary>
    /// Facebook login on the _REMOVED_IN_156 base. The token is written first, followed by the
    /// eight base fields in base order.
    /// </summary>
    public class CM_FACEBOOK_AUTH_REMOVED_IN_156  : CM_AUTH_BASE_REMOVED_IN_156 , PreloadingPacket
    {
        public String fbAuthToken;
        
        public CM_FACEBOOK_AUTH_REMOVED_IN_156()
        {
        }

        /// <summary>
        /// Token first, then base. The same order is used in WritePacketData, so both sides agree
        /// on where the base fields start.
        /// </summary>
        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            fbAuthToken = protocol.ReadString(buffer);
            base.ReadPacketData(protocol, buffer, pf);

        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteString(buffer, fbAuthToken);
            base.WritePacketData(protocol, buffer, pf);

        }
    }

    /// <summary>
    /// Smallest device login layout: only device type, device id and resume flag.
    /// </summary>
    public class OLD_CM_DEVICE_AUTH_V105  : Packet , PreloadingPacket
    {
        public DeviceType deviceType;
        public String deviceId;
        public Boolean resumingGame;
        
        public OLD_CM_DEVICE_AUTH_V105()
        {
        }

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            deviceType = (DeviceType)protocol.ReadEnum(buffer, typeof(DeviceType));
            deviceId = protocol.ReadString(buffer);
            resumingGame = protocol.ReadBool(buffer);

        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteByte(buffer, (Byte)deviceType);
            protocol.WriteString(buffer, deviceId);
            protocol.WriteBool(buffer, resumingGame);

        }
    }

    /// <summary>
    /// Same three fields as OLD_CM_DEVICE_AUTH_V105, plus a token inserted right after the device
    /// type.
    /// </summary>
    public class OLD_CM_FACEBOOK_AUTH_V105  : Packet , PreloadingPacket
    {
        public DeviceType deviceType;
        public String fbAuthToken;
        public String deviceId;
        public Boolean resumingGame;
        
        public OLD_CM_FACEBOOK_AUTH_V105()
        {
        }

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            // The token is read second, so a reader using the device-only V105 layout on these
            // bytes would take the token as the device id.
            deviceType = (DeviceType)protocol.ReadEnum(buffer, typeof(DeviceType));
            fbAuthToken = protocol.ReadString(buffer);
            deviceId = protocol.ReadString(buffer);
            resumingGame = protocol.ReadBool(buffer);

        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteByte(buffer, (Byte)deviceType);
            protocol.WriteString(buffer, fbAuthToken);
            protocol.WriteString(buffer, deviceId);
            protocol.WriteBool(buffer, resumingGame);

        }
    }

    /// <summary>
    /// Auth reply carrying two enums, each narrowed to one byte on write.
    /// </summary>
    public class SM_AUTH_RESPONSE  : Packet
    {
        public AuthResponse authResponse;
        public GameState gameState;
        
        public SM_AUTH_RESPONSE()
        {
        }

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            // The auth result is read before the game state. Both must fit in a byte, because
            // WritePacketData casts them to Byte.
            authResponse = (AuthResponse)protocol.ReadEnum(buffer, typeof(AuthResponse));
            gameState = (GameState)protocol.ReadEnum(buffer, typeof(GameState));

        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteByte(buffer, (Byte)authResponse);
            protocol.WriteByte(buffer, (Byte)gameState);

        }
    }

    /// <summary>
    /// Carries a single Int32 reward value, read and written as an int.
    /// </summary>
    public class SM_CLIENT_UPDATE_REWARD  : Packet
    {
        public Int32 reward;
        
        public SM_CLIENT_UPDATE_REWARD()
        {
        }

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            reward = protocol.ReadInt(buffer);

        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteInt(buffer, reward);

        }
    }

    /// <summary>
    /// Has no body: both read and write do nothing, so the packet type alone is the message.
    /// </summary>
    public class SM_CONSUME_PUSHNOTIFICATION_KEY  : Packet
    {
        
        public SM_CONSUME_PUSHNOTIFICATION_KEY()
        {
        }

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {

        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {

        }
    }

    /// <summary>
    /// Carries only the target player's id as a long.
    /// </summary>
    public class CM_MUTE_PLAYER  : Packet
    {
        public long playerId;
        
        public CM_MUTE_PLAYER()
        {
        }

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            playerId = protocol.ReadLong(buffer);

        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteLong(buffer, playerId);

        }
    }

    /// <summary>
    /// Same single-long layout as CM_MUTE_PLAYER; the two are told apart only by packet type.
    /// </summary>
    public class CM_REPORT_ABUSE  : Packet
    {
        public long abuserPlayerId;
        
        public CM_REPORT_ABUSE()
        {
        }

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            abuserPlayerId = protocol.ReadLong(buffer);

        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteLong(buffer, abuserPlayerId);

        }
    }

    /// <summary>
    /// A seat index byte followed by the message text. A byte limits the index to the range 0 to
    /// 255.
    /// </summary>
    public class CM_SEND_CHAT_MESSAGE_PRIVATE  : Packet
    {
        public Byte seatIndex;
        public String message;
        
        public CM_SEND_CHAT_MESSAGE_PRIVATE()
        {
        }

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            // The seat byte is read before the string, matching the write order.
            seatIndex = protocol.ReadByte(buffer);
            message = protocol.ReadString(buffer);

        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteByte(buffer, seatIndex);
            protocol.WriteString(buffer, message);

        }
    }

    /// <summary>
    /// Carries only the text; no seat or table identifier is in the body.
    /// </summary>
    public class CM_SEND_CHAT_MESSAGE_TO_TABLE  : Packet
    {
        public String message;
        
        public CM_SEND_CHAT_MESSAGE_TO_TABLE()
        {
        }

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            message = protocol.ReadString(buffer);

        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteString(buffer, message);

        }
    }

    /// <summary>
    /// Same layout as CM_MUTE_PLAYER: one long player id, distinct only by type.
    /// </summary>
    public class CM_UNMUTE_PLAYER  : Packet
    {
        public long playerId;
        
        public CM_UNMUTE_PLAYER()
        {
        }

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            playerId = protocol.ReadLong(buffer);

        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteLong(buffer, playerId);

        }
    }

    /// <summary>
    /// Private chat delivered with the sender's seat as a byte ahead of the text.
    /// </summary>
    public class SM_PRIVATE_CHAT_MESSAGE  : Packet
    {
        public Byte senderSeatId;
        public String message;
        
        public SM_PRIVATE_CHAT_MESSAGE()
        {
        }

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            senderSeatId = protocol.ReadByte(buffer);
            message = protocol.ReadString(buffer);

        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteByte(buffer, senderSeatId);
            protocol.WriteString(buffer, message);

        }
    }

    /// <summary>
    /// Field layout identical to SM_PRIVATE_CHAT_MESSAGE, so only the packet type separates public
    /// from private chat.
    /// </summary>
    public class SM_PUBLIC_CHAT_MESSAGE  : Packet
    {
        public Byte senderSeatId;
        public String message;
        
        public SM_PUBLIC_CHAT_MESSAGE()
        {
        }

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            senderSeatId = protocol.ReadByte(buffer);
            message = protocol.ReadString(buffer);

        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteByte(buffer, senderSeatId);
            protocol.WriteString(buffer, message);

        }
    }

    /// <summary>
    /// Bonus configuration: three Int32 amounts, then a variable-length array of
    /// DayConfigPacketData, each element framed as a nested packet.
    /// </summary>
    public class DailyRewardConfigPacketData  : Packet
    {
        public Int32 baseDailyBonus;
        public Int32 fbFanpageLikeBonus;
        public Int32 fbConnectBonus;
        public DayConfigPacketData[] daysBonus;
        
        public DailyRewardConfigPacketData()
        {
        }

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            baseDailyBonus = protocol.ReadInt(buffer);
            fbFanpageLikeBonus = protocol.ReadInt(buffer);
            fbConnectBonus = protocol.ReadInt(buffer);
            // The element count is a short read straight from the buffer rather than through
            // protocol. A count of zero gives an empty array and skips the loop. A negative count
            // makes the array allocation throw OverflowException.
            daysBonus = new DayConfigPacketData[buffer.getShort()];
            for(int i = 0; i < daysBonus.Length; i++)
            {
                // Each element is preceded by a short size, and the position before the nested
                // body is recorded. After CreatePacket the buffer is set to originalPos + size.
                // For example, size 8 at position 100 resumes reading at 108, however many bytes
                // the factory actually consumed.
                int size = protocol.ReadShort(buffer);
                int originalPos = buffer.Position;
                // The factory builds the element from the buffer. The cast throws
                // InvalidCastException if it returns a packet other than DayConfigPacketData.
                daysBonus[i] = (DayConfigPacketData)pf.CreatePacket(buffer, null);
                buffer.position(originalPos + size);
            }

        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteInt(buffer, baseDailyBonus);
            protocol.WriteInt(buffer, fbFanpageLikeBonus);
            protocol.WriteInt(buffer, fbConnectBonus);
            // The count goes before the elements. A null daysBonus throws NullReferenceException
            // here, and a null element throws at the SetPacketId call.
            protocol.WriteShort(buffer, daysBonus.Length);
            for(int i = 0; i < daysBonus.Length; i++)
            {
                // This zero-valued short occupies the size slot that ReadPacketData consumes
                // before each element.
                protocol.WriteShort(buffer, 0);
                // The element is stamped with the id the factory assigns to its type before its
                // body is written.
                daysBonus[i].SetPacketId(pf.GetPacketId(daysBonus[i]));
                daysBonus[i].WritePacketBody(protocol, buffer, pf);
            }

        }
    }

    /// <summary>
    /// One day's entry in the bonus table: a day number and its bonus, both Int32.
    /// </summary>
    public class DayConfigPacketData  : Packet
    {
        public Int32 day;
        public Int32 bonus;
        
        public DayConfigPacketData()
        {
        }

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            day = protocol.ReadInt(buffer);
            bonus = protocol.ReadInt(buffer);

        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteInt(buffer, day);
            protocol.WriteInt(buffer, bonus);

        }
    }

    /// <summary>
    /// Daily reward notice: a nested DailyRewardConfigPacketData, then the login streak, the chip
    /// amount and two flags.
    /// </summary>
    public class SM_DAILY_REWARD  : Packet
    {
        public DailyRewardConfigPacketData config;
        public Int32 consecutiveLoginDays;
        public Int64 rewardChipsAmount;
        public Boolean removed_connectedToFb;
        public Boolean removed_likesFanPage;
        
        public SM_DAILY_REWARD()
        {
        }

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            // Same size-prefixed framing as the day entries. Reading resumes at originalPos +
            // size, so the streak and amount are read from that offset.
            int size = protocol.ReadShort(buffer);
            int originalPos = buffer.Position;
            // The cast throws InvalidCastException if the factory returns a different packet type.
            config = (DailyRewardConfigPacketData)pf.CreatePacket(buffer, null);
            buffer.position(originalPos + size);
            // These four fields follow the nested config in the same order WritePacketData writes
            // them after it.
            consecutiveLoginDays = protocol.ReadInt(buffer);
            rewardChipsAmount = protocol.ReadLong(buffer);
            removed_connectedToFb = protocol.ReadBool(buffer);
            removed_likesFanPage = protocol.ReadBool(buffer);

        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            // Writes the size slot for the nested config. A null config throws
            // NullReferenceException on the next line.
            protocol.WriteShort(buffer, 0);
            // The config takes its id from the factory before its body is written.
            config.SetPacketId(pf.GetPacketId(config));
            config.WritePacketBody(protocol, buffer, pf);
            protocol.WriteInt(buffer, consecutiveLoginDays);
            protocol.WriteLong(buffer, rewardChipsAmount);
            protocol.WriteBool(buffer, removed_connectedToFb);
            protocol.WriteBool(buffer, removed_likesFanPage);

        }
    }

    /// <summary>
    /// Empty body; the packet type alone carries the cancel request.
    /// </summary>
    public class CM_CANCEL_JOIN_GAME  : Packet
    {
        
        public CM_CANCEL_JOIN_GAME()
        {
        }

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {

        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {

        }
    }

    /// <summary>
    /// The table-limit flag is followed by the game type as one byte.
    /// </summary>
    public class CM_REQUEST_JOIN_GAME  : Packet
    {
        public Boolean limitTable;
        public TeenPattiGameType gameType;
        
        public CM_REQUEST_JOIN_GAME()
        {
        }

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            limitTable = protocol.ReadBool(buffer);
            // Reads the game type via ReadEnum to mirror the byte cast in WritePacketData.
            // TeenPattiGameType values must fit in a byte.
            gameType = (TeenPattiGameType)protocol.ReadEnum(buffer, typeof(TeenPattiGameType));

        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteBool(buffer, limitTable);
            protocol.WriteByte(buffer, (byte)gameType);

        }
    }

    /// <summary>
    /// Join request with an empty body; both serializers do nothing.
    /// </summary>
    public class CM_REQUEST_JOIN_GAME_V103  : Packet
    {
        
        public CM_REQUEST_JOIN_GAME_V103()
        {
        }

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {

        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {

        }
    }

    /// <summary>
    /// Carries only a JoinGameFailReason, written as a single byte.
    /// </summary>
    public class SM_JOIN_GAME_FAILED  : Packet
    {
        public JoinGameFailReason reason;
        
        public SM_JOIN_GAME_FAILED()
        {
        }

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            reason = (JoinGameFailReason)protocol.ReadEnum(buffer, typeof(JoinGameFailReason));

        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteByte(buffer, (byte)reason);

        }
    }

    /// <summary>
    /// Public statistics packet that also exposes its fields through read-only properties, which
    /// serve IPublicPlayerStats and IPlayerStatsPacketData.
    /// </summary>
    public class PublicPlayerStats  : Packet, IPublicPlayerStats, IPlayerStatsPacketData
    {
        public Int32 gamesPlayed;
        public TeenpattiHand biggestHand;
        public Int64 biggestPotWon;
        public Int64 biggestChipsLevel;
        public Int32 countPacked;
        public Int32 countAllIn;
        public Int32 potsWon;
        public Int64 registrationDate;
        
        public PublicPlayerStats()
        {
        }

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            // gamesPlayed comes before the nested hand, so the int must be read first or the size
            // slot would be misread.
            gamesPlayed = protocol.ReadInt(buffer);
            // The biggest hand is framed like the other nested packets: a short size, then a jump
            // to originalPos + size after the factory builds the hand.
            int size = protocol.ReadShort(buffer);
            int originalPos = buffer.Position;
            // The cast throws InvalidCastException if the factory returns something other than
            // TeenpattiHand.
            biggestHand = (TeenpattiHand)pf.CreatePacket(buffer, null);
            buffer.position(originalPos + size);
            biggestPotWon = protocol.ReadLong(buffer);
            biggestChipsLevel = protocol.ReadLong(buffer);
            countPacked = protocol.ReadInt(buffer);
            countAllIn = protocol.ReadInt(buffer);
            potsWon = protocol.ReadInt(buffer);
            registrationDate = protocol.ReadLong(buffer);

        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteInt(buffer, gamesPlayed);
            // The size slot comes before the hand body. A null biggestHand throws
            // NullReferenceException on the next line.
            protocol.WriteShort(buffer, 0);
            // The hand takes its id from the factory before being written, in the same way as the
            // other nested packets here.
            biggestHand.SetPacketId(pf.GetPacketId(biggestHand));
            biggestHand.WritePacketBody(protocol, buffer, pf);
            // The remaining scalars follow in the order ReadPacketData expects: pot, chips level,
            // packed, all-in, pots won, registration date.
            protocol.WriteLong(buffer, biggestPotWon);
            protocol.WriteLong(buffer, biggestChipsLevel);
            protocol.WriteInt(buffer, countPacked);
            protocol.WriteInt(buffer, countAllIn);
            protocol.WriteInt(buffer, potsWon);
            protocol.WriteLong(buffer, registrationDate);

        }

        /// <summary>
        /// Each property returns its backing field as it is, so values set by ReadPacketData or
        /// assigned directly show through the interfaces.
        /// </summary>
        public int GamesPlayed
        {
            get
            {
                return gamesPlayed;
            }
        }

        public TeenpattiHand BiggestHand
        {
            get
            {
                return biggestHand;
            }
        }

        public long BiggestPotWon
        {
            get
            {
                return biggestPotWon;
            }
        }

        public long BiggestChipsLevel
        {
            get
            {
                return biggestChipsLevel;
            }
        }

        public int CountPacked
        {
            get
            {
                return countPacked;
            }
        }

        public int CountAllIn
        {
            get
            {
                return countAllIn;
            }
        }

        public int PotsWon
        {
            get
            {
                return potsWon;
            }
        }

        public long RegistrationDate
        {
            get
            {
                return registrationDate;
            }
        }
    }

    /// <summary>
    /// Gift entry: a gift id and the duration left, both Int32.
    /// </summary>
    public class GiftPacketData  : Packet
    {
        public Int32 giftId;
        public Int32 durationLeft;
        
        public GiftPacketData()
        {
        }

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            giftId = protocol.ReadInt(buffer);
            durationLeft = protocol.ReadInt(buffer);

        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteInt(buffer, giftId);
            protocol.WriteInt(buffer, durationLeft);

        }
    }

    /// <summary>
    /// Player summary packet whose getters return the public fields, serving IPlayerInfoPacketData.
    /// </summary>
    public class PlayerInfoPacketData  : Packet, IPlayerInfoPacketData
    {
        public Int64 uniqueId;
        public String userName;
        public Int32 avatarId;
        public Int64 chips;
        public Boolean online;
        public Boolean isVip;
        public Int64 exp;
        
        public PlayerInfoPacketData()
        {
        }

        protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            // The read order is id, name, avatar, chips, online, VIP, exp, and it must mirror
            // WritePacketData.
            uniqueId = protocol.ReadLong(buffer);
            userName = protocol.ReadString(buffer);
            avatarId = protocol.ReadInt(buffer);
            chips = protocol.ReadLong(buffer);
            online = protocol.ReadBool(buffer);
            isVip = protocol.ReadBool(buffer);
            exp = protocol.ReadLong(buffer);

        }

        protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
        {
            protocol.WriteLong(buffer, uniqueId);
            protocol.WriteString(buffer, userName);
            protocol.WriteInt(buffer, avatarId);
            protocol.WriteLong(buffer, chips);
            protocol.WriteBool(buffer, online);
            protocol.WriteBool(buffer, isVip);
            protocol.WriteLong(buffer, exp);

        }

        public long UniqueId
        {
            get
            {
                return uniqueId;
            }
        }

        public string UserName
        {
            get
            {
                return userName;
            }
        }

        public int AvatarId
        {
            get
            {
                return avatarId;
            }
        }

        public long Chips
        {
            get
            {
                return chips;
            }
        }

        /// <summary>
        /// The interface member IsOnline is backed by the field named online.
        /// </summary>
        public bool IsOnline
        {
            get
            {
                return online;
            }
        }

        public bool IsVip
        {
            get
            {
                return isVip;
            }
        }

        public long Exp
        {
            get
            {
                return exp;
            }
        }
    }
}
