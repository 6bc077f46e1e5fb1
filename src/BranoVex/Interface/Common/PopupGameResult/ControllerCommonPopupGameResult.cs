/*
 * Base for a game result popup; the tint and cancel buttons named by the subclass's enums both
 * close it.
 */
using System;
using CmnTools;
using BranoVex.Auth;
using BranoVex.Interface.Element;
using BranoVex.Player;

namespace BranoVex.Interface.Common.PopupGameResult
{
	public abstract class ControllerCommonPopupGameResult : GuiPopupController
	{
		protected abstract Enum EnumTint();
		protected abstract Enum EnumCancel();
		
		protected ControllerCommonPopupGameResult(IGuiService guiService) : base(guiService)
		{
		}
		
		protected override void SetupInterface()
		{
			View.GetElement<IElementButton>(EnumTint()).Register(OnClickCancel);
			View.GetElement<IElementButton>(EnumCancel()).Register(OnClickCancel);
		}

	}
}
