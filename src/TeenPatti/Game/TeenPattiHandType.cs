/*
 * Hand kinds with explicit values, from OTHER at 0 up to TRIO at 5.
 */
namespace TeenPatti.Game{
	public enum TeenPattiHandType{
		OTHER = 0,
		PAIR = 1,
		FLUSH = 2,
		STRAIGHT = 3,
		STRAIGHTFLUSH = 4,
		TRIO = 5
	}
}
