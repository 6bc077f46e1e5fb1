namespace BranoVex.Interface.Common.PopupChat
{
    /// <summary>
    /// Quick messages subview of the chat popup.
    /// </summary>
    public interface ICommonControllerSubViewChatPDM : IGuiSubViewController
    {
    }
}
