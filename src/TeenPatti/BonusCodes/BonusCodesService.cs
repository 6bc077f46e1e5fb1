using System;
using CmnTools.Suice;
using BranoVex.Network;
using TeenPatti.Network.Packets;

namespace TeenPatti.BonusCodes
{
	/// <summary>
	/// Sends the player's chips bonus code to the server, which answers with the chips it gives.
	/// </summary>
	[Singleton]
	public class BonusCodesService : IBonusCodesService
	{
		private readonly IConnection connection;

		[Inject]
		public BonusCodesService(IConnection connection)
		{
			this.connection = connection;
		}

		public void UseChipsBonusCode(String code)
		{
			connection.SendPacket(new CM_USE_CHIPS_BONUS_CODE { code = code });
		}
	}
}
