/*
 * Teen patti game variants, each with an explicit value from 0 to 4.
 */
namespace TeenPatti.Game{
	public enum TeenPattiGameType{
		TEENPATTI = 0,
		MUFLIS = 1,
		BEST_OF_FOUR = 2,
		IMAGINE_ONE = 3,
		ROYAL_TEENPATTI = 4
	}
}
