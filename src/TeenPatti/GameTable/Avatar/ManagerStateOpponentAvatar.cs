/*
 * Fills the avatar state table for opponents, pairing each status with a localized label and a
 * look. Active statuses use the normal colour at unit scale. Packed, waiting for players and
 * waiting for next round are grey-tinted and shrunk to 0.9. Blind, waiting for see response and
 * timed out take the label for GameDataKey.None. Every state uses OpponentStateAvatar's transition
 * time of 1.0.
 */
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
		/// The two-argument Vector3 leaves z at 0, so the depth scale is 0.
		/// </summary>
		private readonly Vector3 ScaleShrunk = new Vector3 (0.9f, 0.9f);
		private readonly Vector3 PositionShrunk = new Vector3 (0.0f, 0.0f);

		public ManagerStateOpponentAvatar()
		{
			// Each active status gets its own instance with its own label text.
			this.avatarStates [(int)TypePlayerStatus.SEEN] = new OpponentStateAvatar(GameDataKeyHelper.ToLocalizationText(GameDataKey.Opponent_PlayingHud_Seen), ColorNormal, SCALE_NORMAL, POSITION_NORMAL);
			this.avatarStates [(int)TypePlayerStatus.CHAAL] = new OpponentStateAvatar(GameDataKeyHelper.ToLocalizationText(GameDataKey.Opponent_PlayingHud_Chaal), ColorNormal, SCALE_NORMAL, POSITION_NORMAL);
			this.avatarStates [(int)TypePlayerStatus.ALL_IN] = new OpponentStateAvatar(GameDataKeyHelper.ToLocalizationText(GameDataKey.Opponent_PlayingHud_AllIn), ColorNormal, SCALE_NORMAL, POSITION_NORMAL);
			this.avatarStates [(int)TypePlayerStatus.SIDESHOW] = new OpponentStateAvatar(GameDataKeyHelper.ToLocalizationText(GameDataKey.Opponent_PlayingHud_SideShow), ColorNormal, SCALE_NORMAL, POSITION_NORMAL);
			this.avatarStates [(int)TypePlayerStatus.BLIND] = new OpponentStateAvatar(GameDataKeyHelper.ToLocalizationText(GameDataKey.None), ColorNormal, SCALE_NORMAL, POSITION_NORMAL);
			this.avatarStates [(int)TypePlayerStatus.WAITING_FOR_SEE_RESPONSE] = new OpponentStateAvatar(GameDataKeyHelper.ToLocalizationText(GameDataKey.None), ColorNormal, SCALE_NORMAL, POSITION_NORMAL);
			OpponentStateAvatar roundState = new OpponentStateAvatar(GameDataKeyHelper.ToLocalizationText(GameDataKey.Opponent_PlayingHud_Blind), ColorNormal, SCALE_NORMAL, POSITION_NORMAL);
			// Start, loss and win share one entry labelled with the blind text.
			this.avatarStates [(int)TypePlayerStatus.GAME_LOSER] =  this.avatarStates [(int)TypePlayerStatus.START_GAME] = this.avatarStates [(int)TypePlayerStatus.GAME_WINNER] = roundState;

			OpponentStateAvatar packedState = new OpponentStateAvatar(GameDataKeyHelper.ToLocalizationText(GameDataKey.Opponent_PlayingHud_Packed), ColorTint, ScaleShrunk, PositionShrunk);
			// Packed and waiting for players share the tinted look and the packed label.
			this.avatarStates [(int)TypePlayerStatus.PACKED] = this.avatarStates [(int)TypePlayerStatus.WAITING_FOR_PLAYERS] = packedState;
			// Timed out keeps the normal, untinted look with no label.
			this.avatarStates [(int)TypePlayerStatus.TIMED_OUT] = new OpponentStateAvatar(GameDataKeyHelper.ToLocalizationText(GameDataKey.None), ColorNormal, SCALE_NORMAL, POSITION_NORMAL);
			// Waiting for the next round is tinted and shrunk like packed players but uses a separate label.
			this.avatarStates [(int)TypePlayerStatus.WAITING_FOR_NEXT_ROUND] = new OpponentStateAvatar(GameDataKeyHelper.ToLocalizationText(GameDataKey.Opponent_PlayingHud_None), ColorTint, ScaleShrunk, PositionShrunk);
		}
	}
}
