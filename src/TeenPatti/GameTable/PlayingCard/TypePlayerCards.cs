/*
 * Three- or four-card hand kinds, valued 0 and 1 by declaration order.
 */
using System;


namespace TeenPatti.GameTable.PlayingCard
{
	[Serializable]
	public enum TypePlayerCards
	{
		Card3,
		Card4
	}
}
