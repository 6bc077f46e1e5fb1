/*
 * One button per game variation, fixed at 0 to 4 in the listed order.
 */
using System;


namespace TeenPatti.Lobby.Interface
{

	[Serializable]
	public enum ElementsLobbyVariation
	{
		ButtonNormal = 0,
		Button4Card = 1,
		ButtonRoyal = 2,
		Button2Card = 3,
		ButtonMuflis = 4
	}
}
