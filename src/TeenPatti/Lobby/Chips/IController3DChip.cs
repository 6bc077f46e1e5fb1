/*
 * Registers a click handler that receives the clicked GUI element.
 */
using System;
using BranoVex.Interface;

namespace TeenPatti.Lobby.Chips
{
	public interface IController3DChip
	{
		void RegisterChipClickHandler(Action<IGuiElement> OnClick);
	}
}
