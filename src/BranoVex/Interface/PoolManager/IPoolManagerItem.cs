/*
 * Generic pool contract for item controllers: clones a controller, reports item width and height,
 * and has an Initialize call.
 */
using UnityEngine;


namespace BranoVex.Interface.PoolManager {
    public interface IPoolManagerItem<T> where T : IGuiPoolItemController {
        T CloneController();
        float GetItemHeight();
        float GetItemWidth();
        void Initialize();
    }
}
