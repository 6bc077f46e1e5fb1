using System;
using CmnTools.Suice;
using BranoVex.Data;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupConfirmation;
using BranoVex.Interface.Views;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Util.Extension;
using TeenPatti.Network.Packets;

namespace TeenPatti.BonusCodes
{
	/// <summary>
	/// Sends the player's chips bonus code to the server, which answers with the chips it gives
	/// (the balance itself comes as a chips update); the answer is shown over the open popup.
	/// </summary>
	[Singleton]
	public class BonusCodesService : IBonusCodesService
	{
		private readonly IConnection connection;
		private readonly IGuiService guiService;

		[Inject]
		public BonusCodesService(IConnection connection, IGuiService guiService)
		{
			this.connection = connection;
			this.guiService = guiService;
		}

		public void UseChipsBonusCode(String code)
		{
			connection.SendPacket(new CM_USE_CHIPS_BONUS_CODE { code = code });
		}

		[PacketListener]
		private void OnChipsBonusCodeUsed(SM_CHIPS_BONUS_CODE_USE_RESULT packet)
		{
			guiService.ShowGenericPopup(new PopupCommonMessageData(GameDataKey.ChipsBonus_Title.ToLocalizationText(),
				packet.success ? GameDataKey.ChipsBonus_Success.ToLocalizationText(packet.chips.Balancify()) : GameDataKey.ChipsBonus_Fail.ToLocalizationText(),
				GameDataKey.ButtonOk.ToLocalizationText()), true);
		}
	}
}
