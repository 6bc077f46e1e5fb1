/*
 * Button element that also raises its click callbacks from Unity's OnMouseDown, which fires when
 * the pointer presses on this object's collider.
 */
namespace BranoVex.Interface
{
    using BranoVex.Interface.UGUI;
    using UnityEngine;
    public class ElementMouseClick : UGUIElementButton
    {
        void OnMouseDown()
        {
            if (this.OnClickedEvent != null)
            {
                this.OnClickedEvent(this);
            }
        }
    }
}
