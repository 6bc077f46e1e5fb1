/*
 * Creates an SNG waiting-player controller for a GUI view; bound to ProviderSngWaitingPlayer.
 */
using CmnTools.Suice;
using BranoVex.Interface;

namespace TeenPatti.SNG
{

	[ImplementedBy(typeof(ProviderSngWaitingPlayer))]
	public interface IProviderSngWaitingPlayer
	{
		IControllerSngWaitingPlayer CreateWaitingPlayer(IGuiView guiView);
	}
}
