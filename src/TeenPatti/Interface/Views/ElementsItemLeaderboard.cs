/*
 * One leaderboard entry's background, level, name, rank, stat label and stat sprite, fixed at 0 to
 * 5.
 */
using System;


namespace Teenpatti.Interface.Views
{
	[Serializable]
	public enum ElementsItemLeaderboard
	{
		Background = 0,
		LabelLevel = 1,
		LabelPlayerName = 2,
		LabelRank = 3,
		LabelStat = 4,
		SpriteStat = 5
	}
}
