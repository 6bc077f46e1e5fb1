/*
 * Element identifiers of the profile popup: name, edit, report abuse and gift buttons, chips,
 * gold, level, status, id and statistics labels, plus background, close, progress bar, avatar and
 * VIP image.
 */
using BranoVex.Interface.Element;
using BranoVex.Interface.Views;


namespace BranoVex.Interface.Common.PopupProfile {
    public enum ElementsProfile {
        LabelPlayerName,
        ButtonEdit,
        ButtonReportAbuse,
        ButtonGift,
        LabelChips,
        LabelGold,
        LabelLevel,
        LabelStatus,
        LabelUniqueId,
        LabelHandsWonPlayed,
        LabelLargestPotWon,
        LabelHighestChipLevel,
        TextureBackground,
        ButtonClose,
        ProgressBar,
        AvatarImage,
        ElementImageVip,
    }
}
