/*
 * Background, days body and prize at 0 to 2, matching ElementsDynamicDay name for name.
 */
using System;

namespace Teenpatti.Interface.Views
{
	[Serializable]
	public enum ElementsGroupDailyBonusDay
	{
		ElementBackground = 0,
		ElementBodyDays = 1,
		ElementPrize = 2
	}
}
