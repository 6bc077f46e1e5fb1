namespace BranoVex.Interface.Common.PopupGeneric
{
    /// <summary>
    /// Popup built from server data.
    /// </summary>
    public interface ICommonControllerPopupGeneric : IGuiPopupController
    {
    }
}
