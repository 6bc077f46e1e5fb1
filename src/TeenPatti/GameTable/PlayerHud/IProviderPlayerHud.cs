/*
 * Registers either the local player's HUD or an opponent's HUD on a view element named by any enum
 * value; bound to ProviderPlayerHud.
 */
using System;
using CmnTools.Suice;
using TeenPatti.GameTable.Interface;

namespace TeenPatti.GameTable.PlayerHud
{
	[ImplementedBy(typeof(ProviderPlayerHud))]
	public interface IProviderPlayerHud
	{
		IControllerSubViewMyPlayerHud RegisterMyPlayerHud(
			IGuiView view, Enum elementId);

		IControllerSubViewOpponentPlayerHud RegisterOpponentPlayerHud
			(IGuiView view, Enum elementId);
	}
}
