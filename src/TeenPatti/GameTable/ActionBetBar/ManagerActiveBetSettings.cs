/*
 * Tracks the bet amount, the table's min and max and the player's chips, and answers which bet
 * controls to show. UpdateBet sets a new range and bet. BetMax doubles the bet within the limits
 * and remembers the old value, and BetMin halves it or restores that value. Table mode is read
 * from ServiceGameTable.gameConfig.
 */
using System;
using CmnTools.Util;
using UnityEngine;

namespace TeenPatti.GameTable.ActionBetBar
{
	public sealed class ManagerActiveBetSettings
	{
		private long min;
		private long max;
		/// <summary>
		/// -1 means BetMax has left no bet to go back to.
		/// </summary>
		private long lastBet = -1;
		private long currentBet;
		private long currentChips;
		private bool isRaised = false;
		private bool isSeen = true;

		public ManagerActiveBetSettings ()
		{
			
		}

		public void UpdateBet(long min, long max, long currentBet)
		{
			this.min = min;
			this.max = max;
			this.currentBet = currentBet;
			lastBet = -1;
		}

		public void BetMin()
		{
			// With bet 100 and min 40, half is 50 and becomes the bet. If BetMax raised 100 to
			// 200, half is 100, not below min, so lastBet 100 is restored and cleared.
			long halfAmount = Convert.ToInt64(currentBet * 0.5f);

			if (lastBet == -1) {
				currentBet = halfAmount < min ? min : halfAmount;
			} else {
				currentBet = halfAmount < min ? min : lastBet;
				lastBet = -1;
			}

			UpdateRaised (false);
		}

		public void UpdateCurrentBet(long bet)
		{
			currentBet = bet;
		}

		public void BetMax()
		{
			lastBet = currentBet;

			// With bet 100, chips 150 and max 500: doubling gives 200, capped at 150 chips. The
			// max cap, min(150, 500), is also 150, so the bet becomes 150.
			long currentBetAmount = Convert.ToInt64 (Math.Min (currentBet * 2f, currentChips));
			long maxBetAmount = Convert.ToInt64 (Mathf.Min (currentChips, max));

			currentBet = currentBetAmount > maxBetAmount ? maxBetAmount : currentBetAmount;
			UpdateRaised (true);
		}

		public void UpdateRaised(bool isRaised)
		{
			this.isRaised = isRaised;
		}

		public void UpdateSeen(bool isSeen)
		{
			this.isSeen = isSeen;
		}

		public void UpdateChips(long chips)
		{
			currentChips = chips;
		}

		public long GetMin() {
			return min;
		}

		public long GetMax() {
			return max;
		}

		public long GetCurrentBet()
		{
			return currentBet;
		}

		public long GetCurrentChips()
		{
			return currentChips;
		}

		public bool IsRaisedAllIn()
		{
			return IsShowAllInButton () && isRaised;
		}

		private bool IsShowAllInButton()
		{
			// All-in applies once the bet reaches the chips, on unlimited tables or on limited
			// ones with all-in enabled.
			return currentBet >= currentChips && ((IsAllInEnabled() && IsLimitedTable()) || !IsLimitedTable());
		}

		private bool IsCurrentBetAtLeastHalfOfChips()
		{
			// True when twice the bet still fits within the chips.
			return currentBet * 2 <= currentChips;
		}

		public bool IsShowMinButton()
		{
			// True only when halving the bet would stay at or above the minimum.
			return currentBet >= min * 2;
		}

		public bool IsShowMaxButton()
		{
			bool showMax = false;

			if (IsLimitedTable()) {
				showMax = currentBet * 2 <= max && IsCurrentBetAtLeastHalfOfChips ();
			}
			else {
				showMax = currentBet < currentChips;
			}

			return showMax;
		}

		public TypeButton GetBetButton()
		{
			TypeButton result;

			if (IsShowAllInButton()) {
				result = TypeButton.ALL_IN;
			} else if (isSeen) {
				result = TypeButton.CHAAL;
			} else {
				result = TypeButton.BLIND;
			}

			return result;
		}

		private bool IsLimitedTable()
		{
			return ServiceGameTable.gameConfig.IsLimited;
		}

		private bool IsAllInEnabled()
		{
			return ServiceGameTable.gameConfig.AllInEnabled;
		}
	}
}
