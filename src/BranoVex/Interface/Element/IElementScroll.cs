/*
 * Scroll view element exposing its own and its content's transforms, with separate calls to reset
 * content or view position and to refresh content and scroll position.
 */
using UnityEngine;


namespace BranoVex.Interface.Element {

    public interface IElementScroll : IGuiElement {
        RectTransform RectTransform { get; }
        Transform Transform { get; }
        RectTransform GetContentRectTransform();
        Transform GetContentTransform();
        void ResetContentPosition();
        void ResetPosition();
        void UpdateContent();
        void UpdateScrollPosition();
    }
}
