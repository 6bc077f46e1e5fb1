/*
 * Button variant whose image is set from a Unity texture.
 */
using UnityEngine;


namespace BranoVex.Interface.Element {

    public interface IElementButtonTexture : ICommonElementButton {
        void SetTexture(Texture texture);
    }
}
