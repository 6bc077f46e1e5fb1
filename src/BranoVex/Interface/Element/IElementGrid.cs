/*
 * Grid element that exposes its rect transform and item size, tunes centering threshold and spring
 * strength, and repositions on demand.
 */
using UnityEngine;


namespace BranoVex.Interface.Element {

    public interface IElementGrid : IGuiElement {
        RectTransform RectTransform { get; }
        void CenterNextPageThreshold(float nextPageThreshold);
        void CenterSpringStrength(float springStrength);
        Vector2 GetItemSize();
        void RepositionNow();
    }
}
