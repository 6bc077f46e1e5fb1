/*
 * Same two members and values as ElementsGroupBonusDay: disabled 0, enabled 1.
 */
using System;


namespace Teenpatti.Interface.Views
{
	[Serializable]
	public enum ElementsGroupBonusDay0
	{
		DynamicDayDisabled = 0, 
		DynamicDayEnabled = 1
	}
}
