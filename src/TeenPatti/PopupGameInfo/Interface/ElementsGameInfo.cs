/*
 * Game info popup elements: blind limit, boot amount, max bet and pot limit labels, background,
 * close and title.
 */
using System;

namespace TeenPatti.PopupGameInfo.Interface
{
	[Serializable]
	public enum ElementsGameInfo
	{
		LabelBlindLimit = 0,
		LabelBootAmount = 1,
		LabelMaxBet = 2,

		LabelPotLimit = 3,
		TextureBackground = 4,
		ButtonClose = 5,
		LabelTitle = 6
	}
}
