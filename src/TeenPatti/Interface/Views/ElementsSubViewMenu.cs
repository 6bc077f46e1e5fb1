/*
 * Menu subview elements, fixed at 0 to 16. There is one button per menu action, plus top and
 * bottom chip labels, a chip texture, the game invite count, the scroll content and menu, and a
 * rim sprite.
 */
using System;

namespace Teenpatti.Interface.Views
{
	[Serializable]
	public enum ElementsSubViewMenu
	{
		ButtonFacebookConnect = 0,
		ButtonGameRequest = 1,
		ButtonHighLimit = 2,
		ButtonHowToPlay = 3,
		ButtonInviteFriends = 4,
		ButtonCallezaContest = 5,
		ButtonPlayNow = 6,
		ButtonPlayTourney = 7,
		ButtonPlayVariation = 8,
		ButtonPrivateTable = 9,
		LabelChipBottom = 10,
		LabelChipTop = 11,
		LabelGameInviteCount = 12,
		ScrollContent = 13,
		ScrollMenu = 14,
		SpriteRim = 15,
		TextureChip = 16
	}
}
