namespace BranoVex.Interface.Scroll
{
    /// <summary>
    /// Marks a subview that recycles its pooled items as it scrolls.
    /// </summary>
    public interface IGuiSubViewInfinityScrollController
    {
    }
}
