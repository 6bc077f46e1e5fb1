using BranoVex.Localization;
using BranoVex.Interface.Views;
using BranoVex.Data;
using UnityEngine;
using Image = UnityEngine.UI.Image;

namespace TeenPatti.GameTable.Avatar
{
	public class ManagerStateOpponentAvatar : ManagerStateAvatar
	{
		/// <summary>
		/// Opponents shrink to 0.9 when out of play, from a normal scale of 1.
		/// </summary>
		private readonly Vector3 ScaleShrunk = new Vector3 (0.9f, 0.9f);
		private readonly Vector3 PositionShrunk = new Vector3 (0.0f, 0.0f);

		public ManagerStateOpponentAvatar()
		{
			this.avatarStates [(int)TypePlayerStatus.SEEN] = new OpponentStateAvatar(GameDataKeyHelper.ToLocalizationText(GameDataKey.Opponent_PlayingHud_Seen), ColorNormal, SCALE_NORMAL, POSITION_NORMAL);
			this.avatarStates [(int)TypePlayerStatus.CHAAL] = new OpponentStateAvatar(GameDataKeyHelper.ToLocalizationText(GameDataKey.Opponent_PlayingHud_Chaal), ColorNormal, SCALE_NORMAL, POSITION_NORMAL);
			this.avatarStates [(int)TypePlayerStatus.ALL_IN] = new OpponentStateAvatar(GameDataKeyHelper.ToLocalizationText(GameDataKey.Opponent_PlayingHud_AllIn), ColorNormal, SCALE_NORMAL, POSITION_NORMAL);
			this.avatarStates [(int)TypePlayerStatus.SIDE_SHOW] = new OpponentStateAvatar(GameDataKeyHelper.ToLocalizationText(GameDataKey.Opponent_PlayingHud_SideShow), ColorNormal, SCALE_NORMAL, POSITION_NORMAL);
			this.avatarStates [(int)TypePlayerStatus.BLIND] = new OpponentStateAvatar(GameDataKeyHelper.ToLocalizationText(GameDataKey.None), ColorNormal, SCALE_NORMAL, POSITION_NORMAL);
			this.avatarStates [(int)TypePlayerStatus.SHOW] = new OpponentStateAvatar(GameDataKeyHelper.ToLocalizationText(GameDataKey.None), ColorNormal, SCALE_NORMAL, POSITION_NORMAL);
			OpponentStateAvatar a3 = new OpponentStateAvatar(GameDataKeyHelper.ToLocalizationText(GameDataKey.Opponent_PlayingHud_Blind), ColorNormal, SCALE_NORMAL, POSITION_NORMAL);
			// Bust, check-win and won share one entry labelled with the blind text.
			this.avatarStates [(int)TypePlayerStatus.BUST] =  this.avatarStates [(int)TypePlayerStatus.CHECK_WIN] = this.avatarStates [(int)TypePlayerStatus.WON] = a3;

			OpponentStateAvatar a2 = new OpponentStateAvatar(GameDataKeyHelper.ToLocalizationText(GameDataKey.Opponent_PlayingHud_Packed), ColorTint, ScaleShrunk, PositionShrunk);
			// Pack and leave share the tinted look and the packed label.
			this.avatarStates [(int)TypePlayerStatus.PACK] = this.avatarStates [(int)TypePlayerStatus.LEAVE] = a2;
			// Player-off keeps the normal, untinted look with no label.
			this.avatarStates [(int)TypePlayerStatus.PLAYER_OFF] = new OpponentStateAvatar(GameDataKeyHelper.ToLocalizationText(GameDataKey.None), ColorNormal, SCALE_NORMAL, POSITION_NORMAL);
			// Spectators are tinted and shrunk like packed players but use a separate label.
			this.avatarStates [(int)TypePlayerStatus.SPECTATOR] = new OpponentStateAvatar(GameDataKeyHelper.ToLocalizationText(GameDataKey.Opponent_PlayingHud_None), ColorTint, ScaleShrunk, PositionShrunk);
		}
	}
}
