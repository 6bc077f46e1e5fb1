/*
 * Gift item elements: chip and coin icons, cost and label, gift icon and button, lock and
 * selection, 0 to 8.
 */
using System;

namespace Teenpatti.Interface.Views
{
	[Serializable]
	public enum ElementsGiftItem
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
