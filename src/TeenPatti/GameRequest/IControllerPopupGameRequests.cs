using CmnTools.Suice;
using BranoVex.Interface;

namespace TeenPatti.GameRequest
{
    /// <summary>
    /// The list of game requests.
    /// </summary>
    [ImplementedBy(typeof(ControllerPopupGameRequests))]
    public interface IControllerPopupGameRequests : IGuiPopupController
    {
    }
}
