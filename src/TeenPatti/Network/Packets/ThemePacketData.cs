/*
 * Describes one theme with seven fields, read and written in the same fixed order: id, name,
 * level, cost, cost type, purchased flag, version.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;
using TeenPatti.Store;

namespace TeenPatti.Network.Packets 
{
	public class ThemePacketData : Packet
	{
		public int id;
		public string name;
		public int requiredLevel;
		public int cost;
		public CostType costType;
		public bool purchased;
		public byte version;

		protected override void ReadPacketData (IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			id = protocol.ReadInt (buffer);
			name = protocol.ReadString (buffer);
			requiredLevel = protocol.ReadInt (buffer);
			cost = protocol.ReadInt (buffer);
			// Written below as a byte cast, so a cost type above 255 would lose its high bits.
			costType = (CostType)protocol.ReadEnum (buffer, typeof(CostType));
			purchased = protocol.ReadBool (buffer);
			version = protocol.ReadByte (buffer);
		}

		protected override void WritePacketData (IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteInt (buffer, id);
			protocol.WriteString (buffer, name);
			protocol.WriteInt (buffer, requiredLevel);
			protocol.WriteInt (buffer, cost);
			protocol.WriteByte (buffer, (byte)costType);
			protocol.WriteBool (buffer, purchased);
			// Last in both methods; any new field must go at the same position in the read and the
			// write.
			protocol.WriteByte (buffer, version);
		}
	}
}
