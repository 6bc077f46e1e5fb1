/*
 * Turns a show option and active bet settings into an array of TypeButton values, where TypeButton
 * names each bet bar button and NONE comes last at 8.
 */
namespace TeenPatti.GameTable.ActionBetBar{
	public interface IStateMachineActionBetBar
	{
		TypeButton[] GetAllButtons (Game.ShowOptions typeState, ManagerActiveBetSettings betSettings);
	}

	public enum TypeButton{

		SHOW = 0,
		SIDE_SHOW = 1,
		CHAAL = 2,
		BLIND = 3,
		ALL_IN = 4,
		PACK = 5,
		BET_MINUS = 6,
		BET_ADD = 7,
		NONE = 8

	}
}
