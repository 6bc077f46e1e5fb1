/*
 * Lobby profile button, image, display name, level and progress bar, fixed at 0 to 4.
 */
using System;


namespace TeenPatti.Lobby.Interface
{
	[Serializable]
	public enum ElementsLobbyProfile
	{
		ButtonProfile = 0,
		TextureImage = 1,
		LabelDisplayName = 2,
		LabelLevel = 3,
		ProgressBar = 4
	}
}
