/*
 * Encodes and decodes wire values on a ByteBuffer. Booleans take one byte, and fixed-width numbers
 * go through the buffer's typed getters and putters. Strings and byte arrays are written behind a
 * signed 16-bit length, and enums are read as a one-byte ordinal. The packet id width is set once
 * by the PacketIdType given to the constructor. ReadPacketId, WritePacketId and GetPacketIdLenght
 * all switch on it, so both ends of a connection need the same setting.
 */
using System;
using System.Text;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;
using UnityEngine;

namespace BranoVex.Network
{
    public class DefaultProtocol : IProtocol
    {
        /// <summary>
        /// Wire value for true; FALSE keeps the byte default of 0.
        /// </summary>
        private static readonly byte TRUE = 1;
        private static readonly byte FALSE;

        /// <summary>
        /// Fixed at construction. Every id read, write and length switches on it, and any value
        /// outside the three handled cases throws ArgumentOutOfRangeException.
        /// </summary>
        private readonly PacketIdType IdType;

        public DefaultProtocol(PacketIdType IdType)
        {
            this.IdType = IdType;
        }

        public int ReadPacketId(ByteBuffer byteBuffer)
        {
            switch (this.IdType)
            {
                case PacketIdType.BYTE:
                    // A BYTE id is a byte widened to int, so it reads back as 0..255.
                    return byteBuffer.get();
                case PacketIdType.SHORT:
                    // SHORT ids are signed 16-bit, so ids above 32767 read back negative.
                    return byteBuffer.getShort();
                case PacketIdType.INT:
                    return byteBuffer.getInt();
                default:
                    throw new System.ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Writes the id at the configured width. The casts in WriteByte and WriteShort keep only
        /// the low 8 or 16 bits, so an id of 300 written as BYTE reads back as 44.
        /// </summary>
        public void WritePacketId(ByteBuffer byteBuffer, int value)
        {
            switch (this.IdType)
            {
                case PacketIdType.BYTE:
                    this.WriteByte(byteBuffer, value);
                    break;
                case PacketIdType.SHORT:
                    this.WriteShort(byteBuffer, value);
                    break;
                case PacketIdType.INT:
                    this.WriteInt(byteBuffer, value);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Byte count of the id field, matching what ReadPacketId consumes for the same setting.
        /// </summary>
        public int GetPacketIdLenght()
        {
            switch (this.IdType)
            {
                case PacketIdType.BYTE:
                    return 1;
                case PacketIdType.SHORT:
                    return 2;
                case PacketIdType.INT:
                    return 4;
                default:
                    throw new System.ArgumentOutOfRangeException();
            }
        }

        public bool ReadBool(ByteBuffer byteBuffer)
        {
            // Only the exact byte 1 reads as true; 0 and every other byte read as false.
            return byteBuffer.get() == TRUE;
        }

        public void WriteBool(ByteBuffer byteBuffer, bool value)
        {
            byteBuffer.put(value ? TRUE : FALSE);
        }

        public byte ReadByte(ByteBuffer byteBuffer)
        {
            return byteBuffer.get();
        }

        public void WriteByte(ByteBuffer byteBuffer, int value)
        {
            byteBuffer.put((byte) value);
        }

        public short ReadShort(ByteBuffer byteBuffer)
        {
            return byteBuffer.getShort();
        }

        public void WriteShort(ByteBuffer byteBuffer, int value)
        {
            byteBuffer.putShort((short) value);
        }

        public int ReadInt(ByteBuffer byteBuffer)
        {
            return byteBuffer.getInt();
        }

        public void WriteInt(ByteBuffer byteBuffer, int value)
        {
            byteBuffer.putInt(value);
        }

        public long ReadLong(ByteBuffer byteBuffer)
        {
            return byteBuffer.getLong();
        }

        public void WriteLong(ByteBuffer byteBuffer, long value)
        {
            byteBuffer.putLong(value);
        }

        public float ReadFloat(ByteBuffer byteBuffer)
        {
            return byteBuffer.getFloat();
        }

        public void WriteFloat(ByteBuffer byteBuffer, float value)
        {
            byteBuffer.putFloat(value);
        }

        public double ReadDouble(ByteBuffer byteBuffer)
        {
            return byteBuffer.getDouble();
        }

        public void WriteDouble(ByteBuffer byteBuffer, double value)
        {
            byteBuffer.putDouble(value);
        }

        /// <summary>
        /// Reads a signed 16-bit character count, then that many chars. The check allows two bytes
        /// per char: with a count of 5 and 8 bytes left, 10 &gt; 8, so it throws before reading
        /// anything. A negative count also throws.
        /// </summary>
        public string ReadString(ByteBuffer buf)
        {
            var len = ReadShort(buf);
            if (len < 0 || len * 2 > buf.remaining())
            {
                throw new InvalidOperationException(string.Format(
                    "String length {0} does not fit the {1} remaining bytes", len, buf.remaining()));
            }

            var stringBuilder = new StringBuilder(len);

            while (len-- > 0)
            {
                stringBuilder.Append(buf.getChar());
            }

            return stringBuilder.ToString();
        }

        public void WriteString(ByteBuffer buf, string value)
        {
            // A null string is written as length 0, so it reads back as an empty string, not null.
            // The count is cast to short, so lengths must stay at or below 32767.
            var len = value == null ? 0 : value.Length;
            WriteShort(buf, len);

            for (var i = 0; i < len; i++)
            {
                buf.putChar(value[i]);
            }
        }

        /// <summary>
        /// Reads a signed 16-bit length, then exactly that many bytes. A negative length, or one
        /// larger than the bytes left, throws before any copy.
        /// </summary>
        public byte[] ReadBytes(ByteBuffer buf)
        {
            var length = buf.getShort();
            if (length < 0 || length > buf.remaining())
            {
                throw new InvalidOperationException(string.Format(
                    "Byte array length {0} does not fit the {1} remaining bytes", length, buf.remaining()));
            }

            var byteArray = new byte[length];
            buf.get(byteArray, 0, byteArray.Length);
            return byteArray;
        }

        public void WriteBytes(ByteBuffer buf, byte[] value)
        {
            // Arrays longer than short.MaxValue are not written at all, neither length nor data;
            // only an error is logged.
            if (value.Length > 32767)
            {
                Debug.LogError(string.Format("Attempted to write bytes greated than max protocol size of SHORT: {0}",
                    short.MaxValue));
            }
            else
            {
                buf.putShort((short) value.Length);
                buf.put(value);
            }
        }

        /// <summary>
        /// Uses the byte as an index into Enum.GetValues, which is ordered by underlying value, so
        /// 2 picks the third-lowest member. An index past the last member makes GetValue throw.
        /// </summary>
        public Enum ReadEnum(ByteBuffer buf, Type enumType)
        {
            var ordinal = ReadByte(buf);
            var values = Enum.GetValues(enumType);

            return (Enum) values.GetValue(ordinal);
        }
    }
}
