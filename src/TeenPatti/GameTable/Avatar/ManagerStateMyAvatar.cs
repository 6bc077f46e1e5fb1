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
		/// Here the normal look is enlarged to 1.2 and the shrunk look is the plain 1.0 scale.
		/// </summary>
		private readonly Vector3 ScaleShrunk = new Vector3 (1.0f, 1.0f);
		private readonly Vector3 ScaleNormal = new Vector3 (1.2f, 1.2f);
		private readonly Vector3 PositionShrunk = new Vector3 (0.0f, 0.0f);

		public ManagerStateMyAvatar()
		{
			avatarStates [(int)TypePlayerStatus.BLIND] = new MyStateAvatar(ColorNormal, ScaleNormal, POSITION_NORMAL);
			avatarStates [(int)TypePlayerStatus.CHAAL] = new MyStateAvatar(ColorNormal, ScaleNormal, POSITION_NORMAL);
			StateAvatar a3 = new MyStateAvatar(ColorNormal, ScaleNormal, POSITION_NORMAL);
			// Three end-of-round states share one instance.
			avatarStates [(int)TypePlayerStatus.BUST] = avatarStates [(int)TypePlayerStatus.CHECK_WIN] = avatarStates [(int)TypePlayerStatus.WON] = a3;

			avatarStates [(int)TypePlayerStatus.ALL_IN] = new MyStateAvatar(ColorNormal, ScaleNormal, POSITION_NORMAL);
			avatarStates [(int)TypePlayerStatus.SIDE_SHOW] = new MyStateAvatar(ColorNormal, ScaleNormal, POSITION_NORMAL);
			avatarStates [(int)TypePlayerStatus.SEEN] = new MyStateAvatar(ColorNormal, ScaleNormal, POSITION_NORMAL);
			avatarStates [(int)TypePlayerStatus.SHOW] = new MyStateAvatar(ColorNormal, ScaleNormal, POSITION_NORMAL);
			StateAvatar a2 = new MyStateAvatar(ColorTint, ScaleShrunk, PositionShrunk);
			// Out-of-play states share the tinted, shrunk look.
			avatarStates [(int)TypePlayerStatus.PLAYER_OFF] = avatarStates [(int)TypePlayerStatus.PACK] = avatarStates [(int)TypePlayerStatus.SPECTATOR] = avatarStates [(int)TypePlayerStatus.LEAVE] = a2;
		}
	}
}
