/*
 * A subview that shows one avatar, updates it with the player's level and reports clicks.
 */
using System;
using BranoVex.Avatar;

namespace BranoVex.Interface.Common.PopupEditAvatar
{
    public interface ISubViewControllerEditAvatar : IGuiSubViewController
    {
        void RegisterButton(Action<IGuiElement> onClick);
        void UpdateAvatar(IAvatarData avatarData, int myLevel);
    }
}
