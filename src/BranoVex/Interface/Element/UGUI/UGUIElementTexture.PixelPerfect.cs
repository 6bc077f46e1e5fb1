using UnityEngine;

namespace BranoVex.Interface.Element.UGUI
{
    public partial class UGUIElementTexture
    {
        /// <summary>
        /// Sizes the element to its texture, one unit per pixel; without a texture nothing changes.
        /// </summary>
        public void MakePixelPerfect()
        {
            Texture texture = Component.texture;
            if (texture != null)
            {
                RectTransform.sizeDelta = new Vector2(texture.width, texture.height);
            }
        }
    }
}
