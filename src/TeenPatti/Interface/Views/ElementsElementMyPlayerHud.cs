/*
 * Identifiers for the local player's HUD. They cover share buttons, bet bar, avatar, chips labels,
 * cards, radial timer, gift, flying chips and stars, experience and winning-info groups, and chat.
 * No values are explicit, so members number from 0 in the listed order. Inserting one shifts every
 * later value.
 */
using System;


namespace Teenpatti.Interface.Views
{
	[Serializable]
	public enum ElementsElementMyPlayerHud
	{
		ButtonShareFacebook,
		ButtonShareWhatsApp,
		ElementActionBetBar,
		ElementBackground,
		ElementButtonAvatar,
		ElementButtonImage,
		ElementButtonSee,
		ElementChipsFlying,
		ElementChipsIcon,
		ElementLabelChips,
		ElementLabelChipsState,
		ElementLabelGainedExp,
		ElementLabelNextGame,
		ElementLabelSee,
		ElementMaskCircle,
		ElementMyPlayingCards,
		ElementRadialTimer,
		ElementSeated,
		ElementSpriteCircle,
		ElementStarsFlying,
		ElementTextureAvatar,
		ElementTextureGift,
		ElementTextureImage,
		ElementVIP,
		GroupExpGained,
		GroupFlyingAnimations,
		GroupHudElements,
		GroupPlayingCards,
		GroupTimer,
		GroupVisualEffects,
		GroupWinningInfo,
		Image,
		LabelChatMessage,
		LabelWonWith,
		LabelWonWithType,
		SpriteChatMessage,
		SpriteTip
	}
}
