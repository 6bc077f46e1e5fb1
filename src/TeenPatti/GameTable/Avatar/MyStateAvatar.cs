/*
 * The local player's avatar state, with a transition time fixed at 1.5.
 */
using UnityEngine;

namespace TeenPatti.GameTable.Avatar
{
	public class MyStateAvatar : StateAvatar
	{
		private const float TWEEN_TIME = 1.5f;

		public MyStateAvatar(
			Color32	color,
			Vector3	localScale,
			Vector3 localPosition) : base(TWEEN_TIME, color, localScale, localPosition)
		{
			
		}
	}
}
