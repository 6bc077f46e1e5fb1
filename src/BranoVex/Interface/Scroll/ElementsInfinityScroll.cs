/*
 * Element identifiers of the infinity scroll: its content and its scroll bar.
 */
using BranoVex.Interface.Element;
using BranoVex.Interface.Views;


namespace BranoVex.Interface.Scroll {
    public enum ElementsInfinityScroll {
        Content,
        ScrollBar,
    }
}
