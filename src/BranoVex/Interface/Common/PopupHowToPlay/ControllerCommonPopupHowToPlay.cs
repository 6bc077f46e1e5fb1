/*
 * Base for a how-to-play popup whose subclasses supply a scroll view and three buttons. Back and
 * tint both close the popup, and go-to-top, like every enable, resets the scroll position.
 */
using UnityEngine;

using BranoVex.Audio;
using BranoVex.Audio.Core;
using BranoVex.Interface.Element;
using BranoVex.Localization;

namespace BranoVex.Interface.Common.PopupHowToPlay
{
    public abstract class ControllerCommonPopupHowToPlay : GuiPopupController
    {
        /// <summary>
        /// Subclasses must assign these before OnEnabled or RegisterClickHandler runs, since both
        /// use them directly.
        /// </summary>
        protected IElementScroll ScrollView;
        protected IElementButton BackButton;
        protected IElementButton TintButton;
        protected IElementButton GoToTopButton;

        public ControllerCommonPopupHowToPlay(IGuiService guiService)
            : base(guiService)
        {
        }

        protected override void OnEnabled()
        {
            this.ScrollView.ResetPosition();
        }

        protected override void RegisterClickHandler()
        {

            this.BackButton.Register(el => this.Disable(), false);
            this.TintButton.Register(el => { this.Disable(); }, false);
            this.GoToTopButton.Register(el => this.GoBackToTop(), false);
        }

        private void GoBackToTop()
        {
            this.ScrollView.ResetPosition();
        }
    }
}
