/*
 * Dealer HUD elements: two tip sprites, the avatar texture, and the chat message label and sprite.
 */
using System;

namespace Teenpatti.Interface.Views
{
	[Serializable]
	public enum ElementsDealerHud
	{
		ElementSpriteTip = 0,
		ElementTextureAvatar = 1,
		LabelChatMessage = 2,
		SpriteChatMessage = 3,
		SpriteTip = 4
	}
}
