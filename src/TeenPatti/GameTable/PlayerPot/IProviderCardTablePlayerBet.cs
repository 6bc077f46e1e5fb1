/*
 * Creates a player-bet subview from a GUI view and an animation queue; bound to
 * ProviderCardTablePlayerBet.
 */
using CmnTools.Suice;
using TeenPatti.GameTable.Interface;

namespace TeenPatti.GameTable.PlayerPot
{
	[ImplementedBy(typeof(ProviderCardTablePlayerBet))]
	public interface IProviderCardTablePlayerBet
	{
		ISubViewCardTablePlayerBet CreatePlayerBet
			(IGuiView guiView, IQueueAnimation animationQueue);
	}
}
