/*
 * Base for a popup that offers Facebook login, where the cancel and tint buttons close it.
 * Subclasses supply the elements. A caller may attach OnClickCancelEvent, which fires on a real
 * cancel and is then cleared.
 */
using System;
using BranoVex.Auth;
using BranoVex.Interface.Element;

namespace BranoVex.Interface.Common.PopupFacebookConnect
{
	public abstract class ControllerCommonPopupFacebookConnect : GuiPopupController
	{
		protected abstract IElementButton ButtonFBConnect { get; }
		protected abstract IElementButton ButtonCancel { get; }
		protected abstract IElementButton ButtonTint { get; }
		protected abstract IElementLabel LabelFBBonus { get; }
		
		private readonly IServiceLogin serviceLogin;
		
		public event Action OnClickCancelEvent;

		public ControllerCommonPopupFacebookConnect(
			IGuiService guiService,
			IServiceLogin serviceLogin)
		: base(guiService)
		{
			this.serviceLogin = serviceLogin;
		}

		protected override void SetupInterface()
		{
			ButtonCancel.Register(OnClickCancel);
			ButtonTint.Register(OnClickCancel);
			ButtonFBConnect.Register(OnClickFBConnect);
		}

		protected override void OnClickCancel(IGuiElement element)
		{
			base.OnClickCancel(element);

			if(OnClickCancelEvent != null)
			{
				OnClickCancelEvent();
				// Cleared after firing, so a handler attached for one opening does not run again
				// on a later cancel.
				OnClickCancelEvent = null;
			}
		}

		private void OnClickFBConnect(IGuiElement el)
		{
			if(OnClickCancelEvent != null)
			{
				// Dropped before closing, so listeners don't treat the connect path as a cancel.
				OnClickCancelEvent = null;
			}
			
			OnClickCancel(el);
			serviceLogin.LoginFacebook();
		}
	}
}
