/*
 * Element identifiers of the game result popup: three numbered player rows and a winner row,
 * cancel and tint buttons, an id label, background, and mapped labels for hand, player, points,
 * rank, title and total points.
 */
using BranoVex.Interface.Element;


namespace BranoVex.Interface.Views {
	public enum ElementsViewCommonPopupGameResult {
		DynamicViewGameResultPlayer0,
		DynamicViewGameResultPlayer1,
		DynamicViewGameResultPlayer2,
		DynamicViewGameResultWinner,
		ElementButtonCancel,
		ElementButtonTint,
		ElementLabelId,
		ElementSpriteBackground,
		MappedLabelHand,
		MappedLabelPlayer,
		MappedLabelPoints,
		MappedLabelRank,
		MappedLabelTitleGameResults,
		MappedLabelTotalPoints,
	}
}
