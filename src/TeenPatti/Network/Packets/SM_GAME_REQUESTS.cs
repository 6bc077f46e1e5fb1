/*
 * Lists game requests and their creation timestamps as two separately counted arrays. The first is
 * a short count and that many nested GameRequest packets; the second is a short count and that
 * many longs.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class SM_GAME_REQUESTS : Packet
	{
		public GameRequest[] gameRequests;
		public long[] creationTimestamps;

		public SM_GAME_REQUESTS()
			: base()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			gameRequests = new GameRequest[buffer.getShort()];
			for (int arrayIndex_1 = 0; arrayIndex_1 < gameRequests.Length; ++arrayIndex_1)
			{
				// Each nested request has its own short length prefix. The loop skips to that
				// declared end before the next request, so a short parse of one request never
				// shifts the next.
				int subpacketLength_1 = protocol.ReadShort(buffer);
				int subpacketStart_1 = buffer.Position;
				gameRequests[arrayIndex_1] = (GameRequest)pf.CreatePacket(buffer, null);
				buffer.position(subpacketStart_1 + subpacketLength_1);
			}
			creationTimestamps = new long[buffer.getShort()];
			for (int arrayIndex_2 = 0; arrayIndex_2 < creationTimestamps.Length; ++arrayIndex_2)
			{
				creationTimestamps[arrayIndex_2] = protocol.ReadLong(buffer);
			}
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteShort(buffer, gameRequests.Length);
			for (int arrayIndex_1 = 0; arrayIndex_1 < gameRequests.Length; ++arrayIndex_1)
			{
				protocol.WriteShort(buffer, 0);
				// Every element must be non-null. Each one gets its factory id before its body is
				// written, so CreatePacket on the reader's side can rebuild it.
				gameRequests[arrayIndex_1].SetPacketId(pf.GetPacketId(gameRequests[arrayIndex_1]));
				gameRequests[arrayIndex_1].WritePacketBody(protocol, buffer, pf);
			}
			// The timestamp count is written apart from the request count, and nothing here forces
			// the two to be equal. Pairing by index holds only if the sender fills both arrays
			// equally.
			protocol.WriteShort(buffer, creationTimestamps.Length);
			for (int arrayIndex_2 = 0; arrayIndex_2 < creationTimestamps.Length; ++arrayIndex_2)
			{
				protocol.WriteLong(buffer, creationTimestamps[arrayIndex_2]);
			}
		}
	}
}
