/*
 * Disabled and enabled day states at 0 and 1, the same as ElementsGroupBonusDay0.
 */
using System;


namespace Teenpatti.Interface.Views
{
	[Serializable]
	public enum ElementsGroupBonusDay
	{
		DynamicDayDisabled = 0, 
		DynamicDayEnabled = 1
	}
}
