/*
 * Identifiers for a day entry's background, body and prize, fixed at 0 to 2.
 */
using System;

namespace Teenpatti.Interface.Views
{
	[Serializable]
	public enum ElementsDynamicDay
	{
		ElementBackground = 0,
		ElementBodyDays = 1,
		ElementPrize = 2
	}
}
