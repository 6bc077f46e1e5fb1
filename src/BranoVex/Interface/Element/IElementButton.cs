/*
 * Button contract that also sets sprite names per state, each argument defaulting to null.
 */
namespace BranoVex.Interface.Element {

    public interface IElementButton : ICommonElementButton {
        void SetButtonSpriteName(string normalSprite = null, string hoverSprite = null, string pressedSprite = null, string disableSprite = null);
    }
}
