/*
 * SNG player slot elements: avatar, name, profile and waiting indicator, fixed at 0 to 3.
 */
using System;


namespace Teenpatti.Interface.Views
{
	[Serializable]
	public enum ElementsSngPlayer
	{
		ElementPlayerAvatar = 0,
		ElementPlayerName = 1,
		ElementPlayerProfile = 2,
		ElementWaitingPlayer = 3
	}
}
