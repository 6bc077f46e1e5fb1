/*
 * Sprite widget adding colour, sprite name, pixel-perfect sizing and fill amount; EmptyFillAmount
 * is a call separate from SetFilledAmount.
 */
using UnityEngine;


namespace BranoVex.Interface.Element {

    public interface IElementSprite : IElementWidget {
        void EmptyFillAmount();
        UnityEngine.Color32 GetColor();
        void MakePixelPerfect();
        void SetColor(Color32 color);
        void SetFilledAmount(float value);
        void SetSpriteName(string value);
    }
}
