/*
 * Holds a game request (table, boot and requester) serialized as long, int, long, and exposes
 * these fields read-only through the IGameRequest properties.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;
using BranoVex.Request;

namespace TeenPatti.Network.Packets
{
	public class GameRequest : Packet, IGameRequest
	{
		public long tableId;
		public int boot;
		public long requesterId;

		public GameRequest()
			: base()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			tableId = protocol.ReadLong(buffer);
			boot = protocol.ReadInt(buffer);
			requesterId = protocol.ReadLong(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteLong(buffer, tableId);
			protocol.WriteInt(buffer, boot);
			protocol.WriteLong(buffer, requesterId);
		}

		public int Boot { get { return boot; } }

		public long TableId { get { return tableId; } }

		public long RequesterId { get { return requesterId; } }

		/// <summary>
		/// PendingSince is neither read nor written by the packet methods. After deserialization it
		/// is 0 and holds only what local code assigns.
		/// </summary>
		public long PendingSince { get; set; }

	}
}
