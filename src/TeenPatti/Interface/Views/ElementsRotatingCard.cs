/*
 * Rotating card's initial and resting positions, parent and the card itself, fixed at 0 to 3.
 */
using System;

namespace Teenpatti.Interface.Views
{
	[Serializable]
	public enum ElementsRotatingCard
	{
		CardInitialPosition = 0,
		CardRestingPosition = 1,
		ParentCard = 2,
		PlayingCard = 3
	}
}
