/*
 * Avatar entry on the wire: ReadPacketData and WritePacketData handle the same nine fields in the
 * same order, and both ends must keep that order.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;
using TeenPatti.Avatar;
using TeenPatti.Player;
using TeenPatti.Store;

namespace TeenPatti.Network.Packets
{
	public class AvatarPacketData : Packet
	{
		public int id;
		public Gender gender;
		public string nickName;
		public int requiredLevel;
		public int cost;
		public CostType costType;
		public bool purchased;
		public short displayOrder;
		public byte version;

		public AvatarPacketData ()
		{
		}

		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			// Field order is id, gender, nickName, requiredLevel, cost, costType, purchased,
			// displayOrder, version; inserting a field shifts every later read.
			id = protocol.ReadInt(buffer);
			gender = (Gender)protocol.ReadEnum(buffer, typeof(Gender));
			nickName = protocol.ReadString(buffer);
			requiredLevel = protocol.ReadInt(buffer);
			cost = protocol.ReadInt(buffer);
			costType = (CostType)protocol.ReadEnum(buffer, typeof(CostType));
            purchased = protocol.ReadBool(buffer);
			displayOrder = protocol.ReadShort(buffer);
			version = protocol.ReadByte(buffer);
		}

		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteInt(buffer, id);
			// Each enum field is written as a single byte, so its underlying values must fit in 0
			// to 255.
			protocol.WriteByte(buffer, (byte)gender);
			protocol.WriteString(buffer, nickName);
			protocol.WriteInt(buffer, requiredLevel);
			protocol.WriteInt(buffer, cost);
			protocol.WriteByte(buffer, (byte)costType);
            protocol.WriteBool(buffer, purchased);
			protocol.WriteShort(buffer, displayOrder);
			protocol.WriteByte(buffer, version);
		}
	}
}
