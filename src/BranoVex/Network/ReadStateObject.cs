/*
 * Holds one connection's receive state: a 32 KiB buffer whose limit marks received data, starting
 * at 0 so nothing is readable yet, plus the framing state and the remaining body size.
 */
using BranoVex.Network.Buffer;

namespace BranoVex.Network
{
    public class ReadStateObject
    {
        private const int DEFAULT_LIMIT = 0;
        public readonly ByteBuffer ReadBuffer;

        public ReadState ReadState;
        public int ReadingPacketSize;

        public ReadStateObject()
        {
            ReadState = ReadState.Start;
            ReadBuffer = ByteBuffer.allocate(32*1024);
            ReadBuffer.limit(DEFAULT_LIMIT);
        }
    }
}
