/*
 * Wire format for packet ids, primitives, strings and byte arrays on a ByteBuffer, so packet code
 * never handles byte layout itself. Reads must follow the order in which the sender wrote the
 * fields.
 */
using BranoVex.Network.Buffer;
using System;

namespace BranoVex.Network
{
    public interface IProtocol 
    {
    int ReadPacketId( ByteBuffer buf );
    void WritePacketId( ByteBuffer buf, int value );
    int GetPacketIdLenght();

    bool ReadBool( ByteBuffer buf );
    void WriteBool( ByteBuffer buf, bool value );

    byte ReadByte( ByteBuffer buf );
    /// <summary>
    /// The byte and short writers take an int, so the implementation decides how out-of-range
    /// values are narrowed.
    /// </summary>
    void WriteByte( ByteBuffer buf, int value );

    short ReadShort( ByteBuffer buf );
    void WriteShort( ByteBuffer buf, int value );

    int ReadInt( ByteBuffer buf );
    void WriteInt( ByteBuffer buf, int value );

    long ReadLong( ByteBuffer buf );
    void WriteLong( ByteBuffer buf, long value );

    float ReadFloat( ByteBuffer buf );
    void WriteFloat( ByteBuffer buf, float value );

    double ReadDouble( ByteBuffer buf );
    void WriteDouble( ByteBuffer buf, double value );

    string ReadString( ByteBuffer buf );
    void WriteString( ByteBuffer buf, string value );

    byte[] ReadBytes( ByteBuffer buf );
    void WriteBytes( ByteBuffer buf, byte[] value );

    /// <summary>
    /// Returns a boxed Enum of the given type, which the caller casts.
    /// </summary>
    Enum ReadEnum(ByteBuffer buf, Type enumType);
   }
}
