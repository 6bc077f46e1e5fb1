/*
 * Action bet bar sub-view contract with HasBetEvent, a see-button click, and a button refresh from
 * show options and bet settings.
 */
using System;
using BranoVex.Interface;
using TeenPatti.Game;
using TeenPatti.GameTable.ActionBetBar;
namespace TeenPatti.GameTable.Interface
{
	public interface IControllerSubViewActionBetBar : IGuiSubViewController
	{

		event Action HasBetEvent;

		void ClickSeeButton ();

		void RefreshButtons(ShowOptions showOptions, ManagerActiveBetSettings betSettings);
	}
}
