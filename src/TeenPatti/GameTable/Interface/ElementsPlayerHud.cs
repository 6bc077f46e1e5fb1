namespace TeenPatti.GameTable.Interface{
	/// <summary>
	/// There are four card anchors here, while ElementsCardAnchor has only three.
	/// </summary>
	public enum ElementsPlayerHud{

		//buttons
		ElementButtonAvatar = 0,
		//images
		ElementBackground = 1,
		//labels
		ElementLabelChips = 2,
		//textures
		ElementTextureAvatar = 3,
		ElementButtonImage = 4,
		ElementTextureImage = 5,
		//progress indicator
		ElementRadialTimer = 6,
		//GiftObjectAnchor
		ElementTextureGift = 7,
		//mask
		ElementMaskCircle = 8,
		ElementSpriteCircle = 9,
		//group chat
		SpriteChatMessage = 10,
		LabelChatMessage = 11,
		//group player states
		ElementVIP = 12,
		//element playing cards
		CardAnchor0 = 13,
		CardAnchor1 = 14,
		CardAnchor2 = 15,
		CardAnchor3 = 16,
		//replacements for the rotation present
		CardRotate0 = 17,
		CardRotate1 = 18,
		CardRotate2 = 19,
		CardRotate3 = 20
	}
}
