/*
 * Theme change failures: theme not owned at 0, not at a table at 1.
 */
using System;


namespace TeenPatti.Theme
{
	[Serializable]
	public enum ThemeChangeFailReason
	{
		NOT_OWNED_THEME = 0,
		NOT_AT_TABLE = 1
	}
}
