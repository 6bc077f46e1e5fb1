/*
 * Element that passes the game object dragged into it to registered callbacks, with matching add
 * and remove calls.
 */
using System;

using UnityEngine;


namespace BranoVex.Interface.Element {

    public interface IElementDraggedItemListener : IGuiElement {
        void RegisterDraggedItemEnteredListener (Action<GameObject> draggedItemListener);
        void RemoveDraggedItemEnteredListener (Action<GameObject> draggedItemListener);
    }
}
