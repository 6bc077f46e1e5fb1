/*
 * Names the five interface layers; IGuiViewFactory returns a root object for each one.
 */
namespace BranoVex.Interface
{
    public enum InterfaceLayer
    {
        PopupInterface,
        DefaultInterface,
        SystemPopupInterface,
        NotificationInterface,
        LoadingInterface
    }
}
