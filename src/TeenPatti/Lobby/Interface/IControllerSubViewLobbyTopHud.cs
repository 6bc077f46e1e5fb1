/*
 * Lobby top HUD controller that animates its buttons in and out, with an optional callback after
 * hiding.
 */
using System;
using CmnTools.Suice;
using BranoVex.Interface;

namespace TeenPatti.Lobby.Interface
{
	[ImplementedBy(typeof(ControllerSubViewLobbyTopHud))]
	public interface IControllerSubViewLobbyTopHud: 
	IGuiSubViewController,
	IGuiViewController
	{
		void ShowButtonsWithAnim();

		void HideButtonsWithAnim(Action onComplete = null);
	}
}
