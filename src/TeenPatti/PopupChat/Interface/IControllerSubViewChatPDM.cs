using CmnTools.Suice;
using BranoVex.Interface;

namespace TeenPatti.PopupChat.Interface
{
    /// <summary>
    /// The game's quick messages subview.
    /// </summary>
    [ImplementedBy(typeof(ControllerSubViewChatPDM))]
    public interface IControllerSubViewChatPDM : BranoVex.Interface.Common.PopupChat.ICommonControllerSubViewChatPDM
    {
    }
}
