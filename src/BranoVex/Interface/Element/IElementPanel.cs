/*
 * Panel element whose only added operation sets its depth.
 */
namespace BranoVex.Interface.Element {

    public interface IElementPanel : IGuiElement {
        void SetDepth(int depth);
    }
}
