namespace BranoVex.Interface
{
    /// <summary>
    /// Filter used to decide which pool items a GUI list shows.
    /// </summary>
    public interface GuiListFilter<T> where T : GuiPoolItemController
    {
        /// <summary>
        /// check if item meets filter criteria
        /// </summary>
        bool MeetsFilter(T item);
    }
}
