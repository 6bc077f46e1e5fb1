/*
 * A generic popup: an image reference and its buttons.
 */
namespace BranoVex.Interface.Common.PopupGeneric
{
    public interface IGenericPopupInfo
    {
        string Image { get; }
        IGenericPopupButton[] Buttons { get; }
    }
}
