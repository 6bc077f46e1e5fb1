/*
 * Fills the avatar state table for the local player. Active and round statuses use the normal
 * colour at scale 1.2. Timed out, packed and both waiting statuses share one grey-tinted state at
 * scale 1.0. Every state uses MyStateAvatar's transition time of 1.5.
 */
using BranoVex.Localization;
using BranoVex.Interface.Views;
using BranoVex.Data;
using UnityEngine;
using Image = UnityEngine.UI.Image;

namespace TeenPatti.GameTable.Avatar
{
	public class ManagerStateMyAvatar : ManagerStateAvatar
	{
		/// <summary>
		/// "Shrunk" is the base size 1.0 against the normal 1.2; the two-argument Vector3 leaves z
		/// at 0 in both.
		/// </summary>
		private readonly Vector3 ScaleShrunk = new Vector3 (1.0f, 1.0f);
		private readonly Vector3 ScaleNormal = new Vector3 (1.2f, 1.2f);
		private readonly Vector3 PositionShrunk = new Vector3 (0.0f, 0.0f);

		public ManagerStateMyAvatar()
		{
			avatarStates [(int)TypePlayerStatus.BLIND] = new MyStateAvatar(ColorNormal, ScaleNormal, POSITION_NORMAL);
			avatarStates [(int)TypePlayerStatus.CHAAL] = new MyStateAvatar(ColorNormal, ScaleNormal, POSITION_NORMAL);
			StateAvatar roundState = new MyStateAvatar(ColorNormal, ScaleNormal, POSITION_NORMAL);
			// The start and the two end-of-round states share one instance.
			avatarStates [(int)TypePlayerStatus.GAME_LOSER] = avatarStates [(int)TypePlayerStatus.START_GAME] = avatarStates [(int)TypePlayerStatus.GAME_WINNER] = roundState;

			avatarStates [(int)TypePlayerStatus.ALL_IN] = new MyStateAvatar(ColorNormal, ScaleNormal, POSITION_NORMAL);
			avatarStates [(int)TypePlayerStatus.SIDESHOW] = new MyStateAvatar(ColorNormal, ScaleNormal, POSITION_NORMAL);
			avatarStates [(int)TypePlayerStatus.SEEN] = new MyStateAvatar(ColorNormal, ScaleNormal, POSITION_NORMAL);
			avatarStates [(int)TypePlayerStatus.WAITING_FOR_SEE_RESPONSE] = new MyStateAvatar(ColorNormal, ScaleNormal, POSITION_NORMAL);
			StateAvatar outOfPlayState = new MyStateAvatar(ColorTint, ScaleShrunk, PositionShrunk);
			// The chained assignment puts one instance in all four out-of-play slots.
			avatarStates [(int)TypePlayerStatus.TIMED_OUT] = avatarStates [(int)TypePlayerStatus.PACKED] = avatarStates [(int)TypePlayerStatus.WAITING_FOR_NEXT_ROUND] = avatarStates [(int)TypePlayerStatus.WAITING_FOR_PLAYERS] = outOfPlayState;
		}
	}
}
