/*
 * An opponent's avatar state: a transition time fixed at 1.0 plus a localized status label.
 */
using BranoVex.Localization;
using UnityEngine;

namespace TeenPatti.GameTable.Avatar
{
	public class OpponentStateAvatar : StateAvatar
	{
		private const float TWEEN_TIME = 1.0f;
		public readonly ILocalizationText StateName;

		public OpponentStateAvatar(
			ILocalizationText	stateName,
			Color32	color,
			Vector3	localScale,
			Vector3 localPosition) : base(TWEEN_TIME, color, localScale, localPosition)
		{
			StateName = stateName;
		}
	}
}
