/*
 * Playing card elements: button, glow, front face, joker and suit, face-down and face-up groups,
 * and rank label.
 */
using System;

namespace Teenpatti.Interface.Views
{
	[Serializable]
	public enum ElementsPlayingCard
	{
		ButtonPlayingCard = 0,
		ElementCardGlow = 1,
		FrontCardFace = 2,
		FrontCardJoker = 3,
		FrontCardSuit = 4,
		GroupFaceDown = 5,
		GroupFaceUp = 6,
		MappedLabelRank = 7
	}
}
