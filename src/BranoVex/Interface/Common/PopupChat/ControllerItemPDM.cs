/*
 * Wraps a pooled chat item view, caching its label and background sprite at setup and forwarding
 * text, background visibility and button click registration to them.
 */
using System;
using BranoVex.Interface.Element;

namespace BranoVex.Interface.Common.PopupChat
{
	public class ControllerItemPDM : GuiPoolItemController, IControllerItemPDM
	{
		private IElementLabel labelPDM;
		private IElementSprite blackBackground;
		
		public ControllerItemPDM(IGuiService guiService, IGuiView view)
			: base(guiService, view)
		{
		}
		
		/// <summary>
		/// Fields stay null until this runs, so text and background calls must follow it.
		/// </summary>
		protected override void OnSetupInterface()
		{
			this.labelPDM = View.GetElement<IElementLabel>(ElementsSubViewPDM.LabelPDM);
			this.blackBackground = View.GetElement<IElementSprite>(ElementsSubViewPDM.BlackBackground);
		}
		
		/// <summary>
		/// The button is fetched per call, not cached.
		/// </summary>
		public void RegisterButton(Action<IGuiElement> callback)
		{
			((ICommonElementButton)this.View.GetElement<IElementButton>(ElementsSubViewPDM.ButtonPDM)).Register(callback, false);
		}
		
		public string GetText()
		{
			return this.labelPDM.GetText();
		}
		
		public void SetBackground(bool status)
		{
			this.blackBackground.SetActive(status);
		}
		
		public void SetText(object obj)
		{
			this.labelPDM.SetText(obj);
		}
	}
}
