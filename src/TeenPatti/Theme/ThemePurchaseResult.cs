/*
 * Theme purchase outcome: success at 0 and the failure reasons at 1 to 5.
 */
using System;

namespace TeenPatti.Theme
{
	[Serializable]
	public enum ThemePurchaseResult
	{
		SUCCESSS = 0,
		ALREADY_OWNED = 1,
		INVALID_THEME_ID = 2,
		TOO_LOW_LEVEL = 3,
		NOT_ENOUGH_CHIPS = 4,
		NOT_ENOUGH_GOLD = 5,
	}
}
