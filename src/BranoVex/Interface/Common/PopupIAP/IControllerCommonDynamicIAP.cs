namespace BranoVex.Interface.Common.PopupIAP
{
    /// <summary>
    /// Pooled store pack item.
    /// </summary>
    public interface IControllerCommonDynamicIAP : IGuiPoolItemController
    {
    }
}
