/*
 * Base widget contract with a read-only depth changed by adding an offset, plus alpha, width and
 * height setters.
 */
namespace BranoVex.Interface.Element {

    public interface IElementWidget : IGuiElement {
        int Depth { get; }
        void AddDepth(int value);
        float GetAlpha();
        void SetAlpha(float alpha);
        void SetDimension(int width, int height);
        void SetDimensionWidth(int width);
        void SetDimensionHeight(int height);
    }
}
