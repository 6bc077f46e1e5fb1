/*
 * Game request card elements: accept and decline buttons, background, and left and right
 * next-request elements.
 */
using System;


namespace TeenPatti.Interface.Views
{
	[Serializable]
	public enum ElementsDynamicGameRequest
	{
		ElementAcceptButton = 0,
		ElementDeclineButton = 1,
		ElementGameRequestBackground = 2,
		ElementNextRequestLeft = 3,
		ElementNextRequestRight = 4
	}
}
