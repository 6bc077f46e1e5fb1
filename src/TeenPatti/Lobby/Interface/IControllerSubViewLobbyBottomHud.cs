/*
 * Lobby bottom HUD controller. It fills currency from player info and shows or hides its buttons
 * with animation. Hiding takes an optional completion callback. Bound to
 * ControllerSubViewLobbyBottomHud.
 */
using System;
using CmnTools.Suice;
using BranoVex.Interface;
using BranoVex.Player;

namespace TeenPatti.Lobby.Interface
{
	[ImplementedBy(typeof(ControllerSubViewLobbyBottomHud))]
    public interface IControllerSubViewLobbyBottomHud: 
		IGuiSubViewController,
		IGuiViewController
	{
		void ShowButtonsWithAnim();

		void SetupPlayerCurrency(IPlayerInfo playerInfo);

		void HideButtonsWithAnim(Action onComplete = null);
	}
}
