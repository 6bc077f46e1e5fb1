using System;


namespace TeenPatti.Interface.Views
{
	/// <summary>
	/// Elements3D poker chip.
	/// </summary>
	[Serializable]
	public enum Elements3DPokerChip
	{
		/// <summary>
		/// Only two elements. New ones take 2 upward so these numbers stay fixed.
		/// </summary>
		Button = 0,
		Text = 1
	}
}
