/*
 * Wraps a UGUI RawImage to set its texture, directly or loaded from a Resources path, and to read
 * and set its color and alpha.
 */
using BranoVex.Interface.Element;
using UnityEngine;
using UnityEngine.UI;

namespace BranoVex.Interface.Element.UGUI
{
    [RequireComponent(typeof(RawImage))]
    public partial class UGUIElementTexture : UGUIElementGraphic<RawImage>, IElementTexture
    {
        #region Implementation of IGuiElement

        /// <summary>
        /// Only the alpha channel changes; the RGB values are read back and kept.
        /// </summary>
        public override void SetAlpha(float alpha)
        {
            Color color = Component.color;
            color.a = alpha;
            Component.color = color;
        }

        public override float GetAlpha()
        {
            return Component.color.a;
        }
        #endregion

        #region Implementation of IElementTexture

        /// <summary>
        /// Resources.Load returns null for a path with no Texture, and that null is assigned,
        /// clearing the current texture.
        /// </summary>
        public void SetTexture(string resourcePath)
        {
            Texture texture = (Texture)Resources.Load(resourcePath, typeof(Texture));

            SetTexture(texture);
        }

        public void SetTexture(Texture texture)
        {
            Component.texture = texture;
        }

        public void SetColor(Color32 color)
        {
            Component.color = color;
        }

        public void SetColor(Color color)
        {
            Component.color = color;
        }

        public Color32 GetColor()
        {
            return Component.color;
        }
        #endregion
    }
}
