/*
 * A read-only description of an avatar's look in one status: transition time, colour, local scale
 * and local position.
 */
using UnityEngine;

namespace TeenPatti.GameTable.Avatar
{
	public abstract class StateAvatar 
	{
		public readonly float Time;
		public readonly Color32	Color;
		public readonly Vector3 LocalScale;
		public readonly Vector3 LocalPosition;

		public StateAvatar(
			float time,
			Color32 color,
			Vector3	localScale,
			Vector3 localPosition)
		{
			Time = time;
			Color = color;
			LocalScale = localScale;
			LocalPosition = localPosition;
		}
	}
}
