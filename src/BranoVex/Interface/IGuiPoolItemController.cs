/*
 * A view controller used as a pooled list item, with a settable Index and vertical position
 * accessors.
 */
using UnityEngine;

namespace BranoVex.Interface
{
    public interface IGuiPoolItemController : IGuiViewController
    {
        int Index { get; set; }

        

        float GetLocalPositionY();
        float GetGlobalPositionY();
        void SetLocalPositionY(float posY);
        void SetGlobalPositionY(float posY);
    }
}
