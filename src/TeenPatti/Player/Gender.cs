/*
 * Player gender, with male fixed at 0 and female at 1.
 */
using System;


namespace TeenPatti.Player
{
	[Serializable]
	public enum Gender
	{
		MALE = 0,
		FEMALE = 1
	}
}
