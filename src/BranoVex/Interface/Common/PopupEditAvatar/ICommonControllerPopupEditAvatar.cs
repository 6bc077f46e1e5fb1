namespace BranoVex.Interface.Common.PopupEditAvatar
{
    /// <summary>
    /// Avatar picker popup.
    /// </summary>
    public interface ICommonControllerPopupEditAvatar : IGuiPopupController
    {
    }
}
