/*
 * Reads and writes big-endian primitives at a moving position over a byte array. Position, limit
 * and capacity keep 0 ≤ position ≤ limit ≤ capacity, with an optional mark at or below the
 * position; every get or put checks the room between position and limit first and throws an
 * underflow or overflow exception without moving. Writers fill and then flip; readers drain and
 * then compact or clear. Slices share the backing array from an offset, so bytes written through
 * one are seen by the other.
 */
using BranoVex.Network.Buffer.Exception;
using CalvoTra.UnityCommons.Network.Exception;

namespace BranoVex.Network.Buffer
{
    /// <summary>
    /// A heap byte buffer in the java.nio style, always big-endian (network order). A slice is a
    /// view that shares the backing array.
    /// </summary>
    public class ByteBuffer
    {
        /// <summary>
        /// Backing array, possibly shared with slices; this buffer uses only hb[offset ..
        /// offset+capacity).
        /// </summary>
        private readonly byte[] hb;
        private readonly int offset;
        private readonly int capacity;
        private int pos;
        private int lim;
        /// <summary>
        /// -1 means no mark; position and limit drop a mark that lies above them.
        /// </summary>
        private int markPos = -1;

        private ByteBuffer(byte[] hb, int offset, int capacity)
        {
            this.hb = hb;
            this.offset = offset;
            this.capacity = capacity;
            lim = capacity;
        }

        public static ByteBuffer allocate(int capacity)
        {
            if (capacity < 0)
            {
                throw new IllegalArgumentException("Negative capacity: " + capacity);
            }
            return new ByteBuffer(new byte[capacity], 0, capacity);
        }

        public int Capacity
        {
            get { return capacity; }
        }

        public int Position
        {
            get { return pos; }
        }

        public int Limit
        {
            get { return lim; }
            set { limit(value); }
        }

        public ByteBuffer position(int newPosition)
        {
            if (newPosition < 0 || newPosition > lim)
            {
                throw new IllegalArgumentException("Position " + newPosition + " outside 0.." + lim);
            }
            // With mark 8, position(4) drops the mark, and a following reset throws.
            if (markPos > newPosition) markPos = -1;
            pos = newPosition;
            return this;
        }

        public ByteBuffer limit(int newLimit)
        {
            if (newLimit < 0 || newLimit > capacity)
            {
                throw new IllegalArgumentException("Limit " + newLimit + " outside 0.." + capacity);
            }
            lim = newLimit;
            // The position is pulled back to the new limit, so remaining never goes negative.
            if (pos > lim) pos = lim;
            if (markPos > lim) markPos = -1;
            return this;
        }

        public ByteBuffer mark()
        {
            markPos = pos;
            return this;
        }

        public ByteBuffer reset()
        {
            if (markPos < 0)
            {
                throw new InvalidMarkException();
            }
            pos = markPos;
            return this;
        }

        public ByteBuffer clear()
        {
            pos = 0;
            lim = capacity;
            markPos = -1;
            return this;
        }

        public ByteBuffer flip()
        {
            // After writing 5 bytes from position 0, flip gives limit 5 and position 0, ready to
            // read those 5.
            lim = pos;
            pos = 0;
            markPos = -1;
            return this;
        }

        public int remaining()
        {
            return lim - pos;
        }

        public bool hasRemaining()
        {
            return pos < lim;
        }

        public byte[] array()
        {
            // The whole shared array: index it with arrayOffset plus position, not position alone.
            return hb;
        }

        public int arrayOffset()
        {
            return offset;
        }

        /// <summary>
        /// A view of [position, limit) over the same array, with its own position and limit.
        /// </summary>
        public ByteBuffer slice()
        {
            // Offset 0, position 3, limit 10 gives a 7-byte slice starting at array index 3, with
            // its own position 0 and limit 7.
            return new ByteBuffer(hb, offset + pos, remaining());
        }

        /// <summary>
        /// Moves the unread bytes [position, limit) to the start, so that position is 0 and limit
        /// is their count; the next receive appends after the limit.
        /// </summary>
        public ByteBuffer compactForReading()
        {
            var count = remaining();
            // Position 3, limit 10 moves 7 bytes to the start, leaving position 0 and limit 7.
            System.Buffer.BlockCopy(hb, offset + pos, hb, offset, count);
            pos = 0;
            lim = count;
            markPos = -1;
            return this;
        }

        // Checks room for n bytes and returns the array index of the first one; the position is
        // moved only when the check passes.
        private int NextGet(int n)
        {
            if (lim - pos < n)
            {
                throw new BufferUnderflowException();
            }
            var i = offset + pos;
            pos += n;
            return i;
        }

        private int NextPut(int n)
        {
            // Same check as NextGet, throwing overflow instead of underflow.
            if (lim - pos < n)
            {
                throw new BufferOverflowException();
            }
            var i = offset + pos;
            pos += n;
            return i;
        }

        private long GetBits(int n)
        {
            var i = NextGet(n);
            long v = 0;
            for (var k = 0; k < n; k++)
            {
                // Bytes are unsigned, so each ORs in as 0..255; bytes 0x12, 0x34 give 0x1234.
                v = (v << 8) | hb[i + k];
            }
            return v;
        }

        private ByteBuffer PutBits(long v, int n)
        {
            var i = NextPut(n);
            for (var k = n - 1; k >= 0; k--)
            {
                // Fills from the last index back, each time writing the low byte of v, so the
                // highest byte lands first; putShort(0x1234) stores 0x12 then 0x34.
                hb[i + k] = (byte) v;
                v >>= 8;
            }
            return this;
        }

        public byte get()
        {
            return hb[NextGet(1)];
        }

        public ByteBuffer get(byte[] dst, int dstOffset, int length)
        {
            // Underflow is checked on this buffer only; the bounds of dst are checked by the copy.
            System.Buffer.BlockCopy(hb, NextGet(length), dst, dstOffset, length);
            return this;
        }

        public ByteBuffer put(byte value)
        {
            hb[NextPut(1)] = value;
            return this;
        }

        public ByteBuffer put(byte[] src)
        {
            System.Buffer.BlockCopy(src, 0, hb, NextPut(src.Length), src.Length);
            return this;
        }

        public short getShort()
        {
            // The two bytes come back as 0..65535 and the cast wraps: 0xFF 0xFE gives 65534, read
            // as -2.
            return (short) GetBits(2);
        }

        public ByteBuffer putShort(short value)
        {
            return PutBits(value, 2);
        }

        public char getChar()
        {
            // Chars are unsigned, so the same bytes read as 65534 here.
            return (char) GetBits(2);
        }

        public ByteBuffer putChar(char value)
        {
            return PutBits(value, 2);
        }

        public int getInt()
        {
            return (int) GetBits(4);
        }

        public ByteBuffer putInt(int value)
        {
            return PutBits(value, 4);
        }

        public long getLong()
        {
            // Eight bytes fill the whole long, the first byte's top bit becoming its sign bit.
            return GetBits(8);
        }

        public ByteBuffer putLong(long value)
        {
            return PutBits(value, 8);
        }

        public float getFloat()
        {
            // Reinterprets the four bytes as an IEEE float bit pattern, with no numeric
            // conversion.
            return System.BitConverter.Int32BitsToSingle(getInt());
        }

        public ByteBuffer putFloat(float value)
        {
            return putInt(System.BitConverter.SingleToInt32Bits(value));
        }

        public double getDouble()
        {
            return System.BitConverter.Int64BitsToDouble(getLong());
        }

        public ByteBuffer putDouble(double value)
        {
            return putLong(System.BitConverter.DoubleToInt64Bits(value));
        }

        public override string ToString()
        {
            return "ByteBuffer[pos=" + pos + " lim=" + lim + " cap=" + capacity + "]";
        }
    }
}
