/*
 * Names the parts of one avatar card, such as its price, owned and unlock-level labels.
 */
namespace BranoVex.Interface.Common.PopupEditAvatar
{
    public enum ElementsSubViewEditAvatar
    {
        ButtonAvatar, LabelName, LabelUnlocked, LabelOwned, TextureAvatar, GroupChips, GroupGold, LabelGold, LabelChips, GroupUnlockedAt, LabelLevel
    }
}
