/*
 * Purchase-failure popup elements: background, WA, email and call buttons, and close, fixed at 0
 * to 4.
 */
using System;

namespace TeenPatti.IAP.Interface
{
	[Serializable]
	public enum ElementsPurchaseFailure
	{
		TextureBackground = 0,
		ButtonWA = 1,
		ButtonEmail = 2,
		ButtonCall = 3,
		ButtonClose = 4
	}
}
