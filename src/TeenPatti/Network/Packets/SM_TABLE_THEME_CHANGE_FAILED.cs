/*
 * Carries a theme id and a fail reason, with the int first and the reason second in both
 * directions.
 */
using BranoVex.Network;
using BranoVex.Network.Buffer;
using BranoVex.Network.Packets;
using TeenPatti.Theme;

namespace TeenPatti.Network.Packets
{
	public class SM_TABLE_THEME_CHANGE_FAILED : Packet
	{
		public int themeId;
		public ThemeChangeFailReason failReason;

		protected override void ReadPacketData (IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			themeId = protocol.ReadInt(buffer);
			failReason = (ThemeChangeFailReason)protocol.ReadEnum(buffer, typeof(ThemeChangeFailReason));

		}

		protected override void WritePacketData (IProtocol protocol, ByteBuffer buffer, IPacketFactory pf)
		{
			protocol.WriteInt (buffer, themeId);
			// The reason goes out as a single byte, so the cast keeps only the low eight bits of
			// the enum's value.
			protocol.WriteByte (buffer, (byte)failReason);
		}

	}
}
