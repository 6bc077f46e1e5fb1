/*
 * Toggle element whose only operation sets it on or off.
 */
namespace BranoVex.Interface.Element {

    public interface IElementToggle : IGuiElement {
        void SetToggle(bool on);
    }
}
