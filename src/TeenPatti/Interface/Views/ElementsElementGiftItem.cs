/*
 * Same nine names and values, 0 to 8, as ElementsGiftItem, for a gift item view.
 */
using System;

namespace Teenpatti.Interface.Views
{
	[Serializable]
	public enum ElementsElementGiftItem
	{
		ElementChipsIcon = 0,
		ElementCoinIcon = 1,
		ElementGiftCost = 2,
		ElementGiftCostLabel = 3,
		ElementGiftIcon = 4,
		ElementGiftIconButton = 5,
		ElementGiftLockedLabel = 6,
		ElementGiftSelected = 7,
		ElementLockIcon = 8
	}
}
