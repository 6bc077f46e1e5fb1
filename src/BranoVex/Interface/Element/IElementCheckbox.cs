/*
 * Checkbox contract: a sprite button with a readable and writable selected state.
 */
namespace BranoVex.Interface.Element {

    public interface IElementCheckbox : ICommonElementButton, IElementButton{
		bool IsSelected{get;set;}
    }
}
