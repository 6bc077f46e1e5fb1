/*
 * One SNG template. It holds game type, table limit, buy-in currency and value, fee, player count
 * and winner rewards, plus methods for the total winnings and the total player cost.
 */
using TeenPatti.Game;
using TeenPatti.Store;

namespace TeenPatti.SNG
{

	public interface ISNGTemplateData
	{
		int Id { get; }
		TeenPattiGameType GameType { get; }
		bool LimitedTable { get; }
		CostType BuyInType { get; }
		long BuyInValue { get; }
		int Fee { get; }
		byte PlayerCount { get; }
		byte [] WinnerRewards { get; }

		long GetTotalWinningAmount();
		long GetTotalPlayerCost();
	}
}
