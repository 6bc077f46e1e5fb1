/*
 * Carries one active turn's bet range, total and remaining time, and show options; all but
 * ShowOptions are fixed once constructed.
 */
namespace TeenPatti.Game.Model
{
	public class ActiveTurnSettings
	{	
		public readonly long MinBet;
		public readonly long MaxBet;
		public readonly long TotalTime;
		public readonly long RemainingTime;
		public ShowOptions ShowOptions;
	
		/// <summary>
		/// Remaining time comes first here, before total time, unlike the field order.
		/// </summary>
		public ActiveTurnSettings(long remainingTime, long totalTime, ShowOptions showOptions, long minBet, long maxBet)
		{
			MinBet = minBet;
			MaxBet = maxBet;
			TotalTime = totalTime;
			ShowOptions = showOptions;
			RemainingTime = remainingTime;
		}
	}
}
