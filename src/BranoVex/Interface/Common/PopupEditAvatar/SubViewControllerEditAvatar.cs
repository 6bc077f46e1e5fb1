/*
 * Fills one avatar card in the edit-avatar popup: the name and picture, the required level shown
 * as locked or unlocked, and either the price or an owned mark. The parent calls UpdateAvatar with
 * the player's level whenever the card's avatar changes. It calls RegisterButton to make the side
 * cards clickable.
 */
using BranoVex.Avatar;
using BranoVex.Image;
using BranoVex.Interface.Element;
using BranoVex.Util.Extension;

namespace BranoVex.Interface.Common.PopupEditAvatar
{
    public sealed class SubViewControllerEditAvatar : GuiMappedSubviewController, ISubViewControllerEditAvatar 
    {
        private readonly IServiceImage serviceImage;

        public SubViewControllerEditAvatar(IGuiService guiService, IServiceImage serviceImage) : base(guiService)
        {
            this.serviceImage = serviceImage;
        }

        public void RegisterButton(System.Action<IGuiElement> onClick)
        {
            View.GetElement<IElementButton>(ElementsSubViewEditAvatar.ButtonAvatar).Register(onClick);
        }
        
        public void UpdateAvatar(IAvatarData avatarData, int myLevel)
        {
            UpdateAvatar(avatarData.DisplayName, avatarData.Id);
            // Example: required level 10 with player level 12 shows the Unlocked label and hides
            // the unlocked-at group; at level 8 it is the other way round.
            UpdateLevel(avatarData.LevelRequired, myLevel >= avatarData.LevelRequired);
            UpdateCurrency(avatarData.CurrencyType, avatarData.CurrencyRequired, avatarData.IsOwned);
        }

        private void UpdateAvatar(string displayName, long avatarId)
        {
            View.GetElement<IElementLabel>(ElementsSubViewEditAvatar.LabelName).SetText(displayName);
            // The picture arrives through a callback, so SetTexture may run after this method has
            // returned.
            serviceImage.GetAvatar(avatarId, View.GetElement<IElementTexture>(ElementsSubViewEditAvatar.TextureAvatar).SetTexture);
        }

        private void UpdateLevel(int levelRequired, bool isUnlocked)
        {
            View.GetElement<IElementLabel>(ElementsSubViewEditAvatar.LabelLevel).SetText(string.Format("Level {0}", levelRequired));
            
            View.GetElement(ElementsSubViewEditAvatar.GroupUnlockedAt).SetActive(!isUnlocked);
            View.GetElement(ElementsSubViewEditAvatar.LabelUnlocked).SetActive(isUnlocked);
        }

        private void UpdateCurrency(CurrencyType currencyType , long currencyRequired, bool isOwned)
        {
            View.GetElement(ElementsSubViewEditAvatar.LabelOwned).SetActive(isOwned);
            // At most one price group shows, and none once the avatar is owned. Both price labels
            // get the same text, so whichever group is visible is already filled.
            View.GetElement(ElementsSubViewEditAvatar.GroupGold).SetActive(!isOwned && currencyType == CurrencyType.GOLD);
            View.GetElement(ElementsSubViewEditAvatar.GroupChips).SetActive(!isOwned && currencyType == CurrencyType.CHIPS);
            View.GetElement<IElementLabel>(ElementsSubViewEditAvatar.LabelChips).SetText(currencyRequired.IndianCommaFormat());
            View.GetElement<IElementLabel>(ElementsSubViewEditAvatar.LabelGold).SetText(currencyRequired.IndianCommaFormat());
        }
    }
}
