/*
 * Names the elements of the PDM subview and its items.
 */
namespace BranoVex.Interface.Common.PopupChat
{
    public enum ElementsSubViewPDM
    {
        ButtonAddNewPDM,
        LabelPDM,
        ButtonPDM,
        ScrollPDM,
        ContentPDM,
        BlackBackground
    }
}
