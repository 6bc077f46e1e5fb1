/*
 * Writes a finishing rank and a prize amount into a pooled view's payout label as one line of
 * text.
 */
namespace TeenPatti.SNG {
    using BranoVex.Interface;
    using Teenpatti.Interface.Views;
    using BranoVex.Interface.Element;
    using BranoVex.Util.Extension;

    public class ControllerGroupPayout : GuiPoolItemController, IControllerGroupPayout {
        public ControllerGroupPayout( IGuiService guiService, IGuiView guiView ) : base( guiService, guiView ) { }
        IElementLabel PayoutLabel
        {
            // Looked up from the view on every access rather than stored in a field.
            get { return View.GetElement<IElementLabel>( ElementsGroupPayout.ElementPayoutLabel ); }
        }
        public void SetPayout( int rank, long amount )
        {
            // Concatenation turns the rank into text, so 3 becomes "3" before the subscript is
            // added.
            var rankString = string.Empty + rank;

            PayoutLabel.SetText( rankString.AddPositionSubscript() + ": " + amount.Balancify() );

        }
    }
}
