/*
 * One SNG waiting-player slot, set up with an id, name and avatar. It can be cleared or switched
 * to a waiting display, and it exposes the id.
 */
using CmnTools.Suice;
using BranoVex.Interface;

namespace TeenPatti.SNG
{
	[ImplementedBy(typeof(ControllerSngWaitingPlayer))]
	public interface IControllerSngWaitingPlayer:
		IGuiSubViewController,
		IGuiViewController
	{
		long PlayerId { get; }
		void ClearPlayer();
		void SetupPlayer(long playerId, string playerName, int avatarId);
		void ShowWaitingPlayer();
	}
}
