/*
 * These tests check ByteBuffer directly, along with the protocol and cryptor that read and write
 * through it. They cover bounds failures that leave the position unchanged, the byte order of
 * written values, an in-place XOR through slices, and a compaction that keeps the unread bytes
 * ready to read.
 */
using System;
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Buffer.Exception;
using BranoVex.Network.Crypto;
using BranoVex.Network.Packets;
using Xunit;

namespace TeenPatti.Tests.Network
{
    /// <summary>The ByteBuffer rules the client's receive and send paths rest on.</summary>
    public class ByteBufferTests
    {
        [Fact]
        public void ReadPastTheReceivedBytesThrowsAndKeepsThePosition()
        {
            // The receive buffer as the socket wrapper fills it: bytes land at Limit, then Limit grows.
            var buffer = new ReadStateObject().ReadBuffer;
            buffer.array()[0] = 0x01;
            buffer.limit(1);

            // With one byte received, the read fails and leaves the position at 0, so the short
            // can be read whole once the next byte arrives.
            Assert.Throws<BufferUnderflowException>(() => buffer.getShort());
            Assert.Equal(0, buffer.Position);

            buffer.array()[1] = 0x02;
            buffer.limit(2);
            // The byte at the lower index is the high byte: 0x01 then 0x02 reads as 0x0102.
            Assert.Equal(0x0102, buffer.getShort());
            // Position 2 equals the limit, so a put fails and the position stays at 2.
            Assert.Throws<BufferOverflowException>(() => buffer.put(1));
            Assert.Equal(2, buffer.Position);
        }

        [Fact]
        public void ValuesGoOnTheWireBigEndian()
        {
            var protocol = new DefaultProtocol(PacketIdType.SHORT);
            var buffer = ByteBuffer.allocate(64);
            protocol.WritePacketId(buffer, 211);
            protocol.WriteInt(buffer, 0x01020304);
            protocol.WriteLong(buffer, -2);
            protocol.WriteString(buffer, "ab");
            protocol.WriteFloat(buffer, 1.5f);
            protocol.WriteDouble(buffer, -0.25);
            // flip sets the limit to the bytes written and the position to 0, so the copy below
            // takes only the written bytes and the reads start from the first.
            buffer.flip();

            var wire = new byte[buffer.Limit];
            Array.Copy(buffer.array(), wire, wire.Length);
            Assert.Equal(new byte[]
            {
                0x00, 0xD3, 0x01, 0x02, 0x03, 0x04, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFE,
                0x00, 0x02, 0x00, 0x61, 0x00, 0x62, 0x3F, 0xC0, 0x00, 0x00, 0xBF, 0xD0, 0, 0, 0, 0, 0, 0
            }, wire);
            Assert.Equal(211, protocol.ReadPacketId(buffer));
            Assert.Equal(0x01020304, protocol.ReadInt(buffer));
            Assert.Equal(-2L, protocol.ReadLong(buffer));
            Assert.Equal("ab", protocol.ReadString(buffer));
            Assert.Equal(1.5f, protocol.ReadFloat(buffer));
            Assert.Equal(-0.25, protocol.ReadDouble(buffer));
            // Reading back in the same order consumes exactly the bytes that were written.
            Assert.False(buffer.hasRemaining());
        }

        [Fact]
        public void XorThroughSlicesRewritesTheBufferItself()
        {
            // The stream cryptor reads and writes through two slices of the frame after its length.
            var buffer = ByteBuffer.allocate(8);
            buffer.put(new byte[] { 0, 6, 1, 2, 3, 4, 5, 6 }).flip();
            buffer.position(2);
            // A slice starts at the current position in the same array, which is why the cryptor
            // can change the buffer's own bytes.
            Assert.Equal(2, buffer.slice().arrayOffset());
            var cryptor = new XorStreamCryptor(new byte[] { 0x0F, 0xF0 });

            cryptor.encrypt(buffer);
            // From position 2 the key repeats: 1 XOR 0x0F gives 0x0E and 2 XOR 0xF0 gives 0xF2,
            // and the two length bytes are left as they were.
            Assert.Equal(new byte[] { 0, 6, 0x0E, 0xF2, 0x0C, 0xF4, 0x0A, 0xF6 }, buffer.array());
            Assert.Equal(2, buffer.Position);
            cryptor.decrypt(buffer);
            Assert.Equal(new byte[] { 0, 6, 1, 2, 3, 4, 5, 6 }, buffer.array());
        }

        [Fact]
        public void CompactForReadingMovesTheUnreadBytesToTheStart()
        {
            var buffer = ByteBuffer.allocate(8);
            buffer.put(new byte[] { 1, 2, 3, 4, 5, 6 }).flip();
            buffer.position(4);

            // Position 4 and limit 6 leave two unread bytes, 5 and 6. Compaction moves them to
            // index 0 and sets position 0 and limit 2, so they can be read again at once.
            buffer.compactForReading();

            Assert.Equal(0, buffer.Position);
            Assert.Equal(2, buffer.Limit);
            Assert.Equal(0x0506, buffer.getShort());
        }
    }
}
