/*
 * Profile popup constants, numbered from zero in declared order, so the last, TextureBackground,
 * is 29.
 */
namespace Teenpatti.Interface.Views
{
	public enum ElementsViewPopupProfile
	{
		AvatarImage,
		BarBackground,
		ButtonClose,
		ButtonEdit,
		ButtonGift,
		ButtonReportAbuse,
		ElementBackground,
		ElementImageVip,
		/// <summary>
		/// GroupGold precedes GroupChips, so GroupGold is 8 and GroupChips is 9.
		/// </summary>
		GroupGold,
		GroupChips,
		LabelChips,
		LabelEdit,
		LabelGift,
		LabelGold,
		LabelHandsWonPlayed,
		LabelHandsWonPlayedName,
		LabelHighestChipLevel,
		LabelHighestChipLevelName,
		LabelLargestPotWon,
		LabelLargestPotWonName,
		LabelLevel,
		LabelPlayerName,
		LabelReportAbuse,
		LabelStatus,
		LabelUniqueId,
		Line,
		ProgressBar,
		SpriteChips,
		SpriteGold,
		TextureBackground
	}
}
