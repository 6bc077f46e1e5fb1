/*
 * Texture element whose image is set from a resource path or a Texture, with colour accepted as
 * either Color32 or Color, plus alpha.
 */
using UnityEngine;


namespace BranoVex.Interface.Element {

    public interface IElementTexture : IGuiElement {
        float GetAlpha();
        Color32 GetColor();
        void MakePixelPerfect();
        void SetAlpha(float alpha);
        void SetColor(Color32 color);
        void SetColor(Color color);
        void SetTexture(string resourcePath);
        void SetTexture(Texture texture);
    }
}
