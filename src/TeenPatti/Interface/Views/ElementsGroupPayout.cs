/*
 * A payout group's only element, its payout label, fixed at 0.
 */
using System;

namespace Teenpatti.Interface.Views
{
	[Serializable]
	public enum ElementsGroupPayout
	{
		ElementPayoutLabel = 0
	}
}
