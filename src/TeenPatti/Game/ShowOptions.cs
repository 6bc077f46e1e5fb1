/*
 * Show choices offered at the table, where NONE is 0 and so the default value.
 */
namespace TeenPatti.Game{
	public enum ShowOptions{
		NONE = 0,
		SIDESHOW = 1,
		SHOW = 2
	}
}
