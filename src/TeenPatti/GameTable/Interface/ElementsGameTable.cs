namespace TeenPatti.GameTable.Interface{
	/// <summary>
	/// The numbers are explicit and are used as element keys, so keep them stable.
	/// </summary>
	public enum ElementsGameTable{

		//sub views
		SubViewTopHud = 0,
		//group refs
		ElementMenu = 1,
		//element MyPlayer
		ElementMyPlayerHud = 2,
		//element ActionBetBar
		ElementActionBetBar = 3,
		//label refs
		ElementLabelMessage = 4,
		//element refs
		ElementGameNotification = 5,
		//opponent players
		ElementOppPlayerHud0 = 6,
		/// <summary>
		/// The opponent huds 0 to 3 go with the local hud to make five seats.
		/// </summary>
		ElementOppPlayerHud1 = 7,
		ElementOppPlayerHud2 = 8,
		ElementOppPlayerHud3 = 9,
		//pot
		ElementMainTablePot = 10,
		ElementLabelMainPotChips = 11,
		ElementMainPotSpriteChips = 12,
		//position containers
		ElementDealAnimationStartPosition = 13,
		ElementMyPlayingCards = 14,
		ElementCardTable = 15,
		//elements to hide during wiining animations
		ElementPlayerBetTweenToPositionLeft = 16,
		ElementPlayerBetTweenToPositionRight = 17,
		/// <summary>
		/// The hand and bet slots 0 to 4 cover five seats, one more than the opponent huds.
		/// </summary>
		ElementPlayerHand0 = 18,
		ElementPlayerHand1 = 19,
		ElementPlayerHand2 = 20,
		ElementPlayerHand3 = 21,
		ElementPlayerHand4 = 22,
		ElementPlayerBet0 = 23,
		ElementPlayerBet1 = 24,
		ElementPlayerBet2 = 25,
		ElementPlayerBet3 = 26,
		ElementPlayerBet4 = 27
	}
}
