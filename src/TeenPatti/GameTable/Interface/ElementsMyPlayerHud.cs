namespace TeenPatti.GameTable.Interface{
	/// <summary>
	/// The numbers are explicit and are used as element keys. The share buttons are in the winning
	/// info group.
	/// </summary>
	public enum ElementsMyPlayerHud{
		//buttons
		ElementButtonSee = 0,
		ElementButtonChips =1,
		//labels
		ElementLabelNextGame = 2,
		//PlayingCardsContainer
		CardScale = 3,
		GroupTimer = 4,
		GroupWinningInfo = 5,
		// group chat
		LabelChatMessage = 6,
		// GroupWinningInfo stuff 
		LabelWonWith = 7,
		LabelWonWithType = 8,

		ButtonShareWhatsApp = 9,

		ButtonShareFacebook = 10,

		//group exp +15 stuff
		GroupExpGained = 11,
		ElementLabelGainedExp = 12,

		//group peek or reveal
		BackHand = 13,
		Thumb = 14,
	}
}
