/*
 * Draggable element that reports its drag state as a bool to registered callbacks.
 */
using System;


namespace BranoVex.Interface.Element.NGUI {

    public interface IElementDraggableItem : IGuiElement {
        void RegisterDragStateListener (Action<bool> onDragAction);
        void RemoveDragStateListener(Action<bool> onDragAction);
    }
}
