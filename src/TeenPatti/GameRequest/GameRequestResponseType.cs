/*
 * Responses to a game request, where SUCCESS is 0 and so the default value.
 */
namespace TeenPatti.GameRequest{
	public enum GameRequestResponseType{
		SUCCESS = 0,
		NOT_ONLINE = 1,
		NOT_IN_GAME = 2,
		TABLE_FULL = 3
	}
}
