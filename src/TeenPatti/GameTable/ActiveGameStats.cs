/*
 * Collects per-table play stats and turns them into string dictionaries for summaries. The round
 * summary is the game summary plus card-seen state, hand type and minimum bet.
 */
using System.Collections.Generic;
using TeenPatti.Game;
using BranoVex.Util;

namespace TeenPatti.GameTable
{
	public class ActiveGameStats
	{
		public int RoundOnTable;
		public int GamesWon;
		public bool HasSeenCards = false;
		private TeenPattiHandType currentHandType;
		public long MinBetRequired;
		public int ActivePlayersPlaying;

		public ActiveGameStats ()
		{
			
		}

		public TeenPattiHandType CurrentHandType {
			get {
				return currentHandType;
			}
			// Setting a hand type also marks the cards as seen.
			set {
				HasSeenCards = true;
				currentHandType = value;
			}
		}

		public Dictionary<string, string> GetGameSummaryAttributes()
		{
			// The win ratio is an integer percent: 3 wins in 8 rounds gives 37, which is passed to
			// ToRangedValue with thresholds. Zero rounds gives "0" and avoids dividing by zero.
			return new Dictionary<string, string>(){
				{"RoundsOnTable", RoundOnTable.ToString()},
				{"GameWinRatio", RoundOnTable == 0 ? 0.ToString() : (GamesWon * 100 / RoundOnTable).ToRangedValue("Percent", 10, 30, 50, 70, 90)},
				{"ActivePlayersPlaying", ActivePlayersPlaying.ToString()}
			};
		}

		public Dictionary<string, string> GetRoundSummaryAttributes()
		{
			Dictionary<string, string> attrs = GetGameSummaryAttributes ();
			attrs.Add ("HasSeenCards", HasSeenCards.ToString ());
			attrs.Add ("HandType", currentHandType.ToString ());
			attrs.Add ("MinBetRequired", MinBetRequired.ToString());
			return attrs;
		}
	}
}
