/*
 * Carries one theme id as an int. Reading and writing mirror each other over that single field, so
 * any change to one method must be matched in the other.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;

namespace TeenPatti.Network.Packets
{
	public class CM_CHANGE_TABLE_THEME : Packet
	{
		public int themeId;
		public CM_CHANGE_TABLE_THEME()
		{
		}
		protected override void ReadPacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			this.themeId = protocol.ReadInt (buffer);
		}
		protected override void WritePacketData(IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteInt (buffer, this.themeId);
		}
	}
}
