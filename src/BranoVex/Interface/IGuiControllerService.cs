/*
 * Counts controllers and caches interfaces, reporting progress through LoadingStatus.
 */
using BranoVex.Util;

namespace BranoVex.Interface
{
    public interface IGuiControllerService
    {
        int GetControllerCount();
        LoadingStatus CacheInterface(ref LoadingStatus loadingStatus);
    }
}
