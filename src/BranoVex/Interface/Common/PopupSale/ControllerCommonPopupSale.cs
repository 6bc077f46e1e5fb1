/*
 * Abstract popup controller whose subclasses name two button elements through EnumTint and
 * EnumCancel. SetupInterface looks up both buttons in the view and registers the same
 * OnClickCancel handler on each, so a click on either one acts as a cancel.
 */
using System;
using BranoVex.Analytics;
using BranoVex.Inapp;
using BranoVex.Interface.Element;

namespace BranoVex.Interface.Common.PopupSale
{
    public abstract class ControllerCommonPopupSale : GuiPopupController
    {
        protected abstract Enum EnumTint();

        protected abstract Enum EnumCancel();

        protected ControllerCommonPopupSale(IGuiService guiService) : base(guiService)
        {
        }

        protected override void SetupInterface()
        {
            View.GetElement<IElementButton>(EnumTint()).Register(OnClickCancel);
            View.GetElement<IElementButton>(EnumCancel()).Register(OnClickCancel);
        }
    }
}
