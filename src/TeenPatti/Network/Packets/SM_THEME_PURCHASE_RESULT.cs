/*
 * Carries a purchase result and a theme id, with the enum first and the int second, the reverse of
 * the theme-change failure packet.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;
using TeenPatti.Theme;

namespace TeenPatti.Network.Packets
{
	public class SM_THEME_PURCHASE_RESULT : Packet
	{
		public ThemePurchaseResult result;
		public int themeId;
		
		protected override void ReadPacketData (IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			result = (ThemePurchaseResult)protocol.ReadEnum (buffer, typeof(ThemePurchaseResult));
			themeId = protocol.ReadInt (buffer);
		}
		
		protected override void WritePacketData (IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			// The result is sent as one byte, and the order here must match the reads above.
			protocol.WriteByte (buffer, (byte) result);
			protocol.WriteInt (buffer, themeId);
		}
	}
}
