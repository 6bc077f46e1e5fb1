/*
 * Shows a finished sit-and-go result, the player's finishing position and prize, and lets the
 * player close it or go straight back to the join popup. SetupResults fills the two labels. Play
 * Again closes this popup, opens ControllerPopupJoinSNG and calls its Show through the OpenPopup
 * callback, so the join data is rebuilt.
 */
using CmnTools.Suice;
using BranoVex;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Util.Extension;
using System;
using Teenpatti.Interface.Views;
using TeenPatti.Interface;

namespace TeenPatti.SNG
{
    [Singleton]
    public class ControllerPopupResultSng : GuiPopupController, IControllerPopupResultSng
    {
        /// <summary>
        /// Kept from the constructor so that the Play Again handler can open the join popup.
        /// </summary>
        private readonly IGuiService guiService;

        private IElementLabel Prize
        {
            get { return View.GetElement<IElementLabel>(ElementsViewPopupResultSNG.ElementPrizeAmount); }
        }

        private IElementLabel Position
        {
            get { return View.GetElement<IElementLabel>(ElementsViewPopupResultSNG.ElementPosition); }
        }

        private IElementButton PlayAgain
        {
            get { return View.GetElement<IElementButton>(ElementsViewPopupResultSNG.ElementPlayAgain); }
        }

        private IElementButton CancelButton
        {
            get { return View.GetElement<IElementButton>(ElementsViewPopupResultSNG.ButtonClose); }
        }

        [Inject]
        public ControllerPopupResultSng(IGuiService guiService) : base(guiService)
        {
            this.guiService = guiService;
        }

        protected override void RegisterClickHandler()
        {
            base.RegisterClickHandler();
            PlayAgain.Register(OnClickPlayAgain);
            CancelButton.Register(OnClickCancel);
        }

        private void OnClickPlayAgain(IGuiElement el)
        {
            // Closed first, as the other popups that lead on do; an open popup would queue the join popup behind it.
            Disable();
            // Show runs in the OpenPopup callback, so the join popup resets its dropdown and
            // payouts and picks its default template each time it is reached this way.
            guiService.OpenPopup<ControllerPopupJoinSNG>(delegate (ControllerPopupJoinSNG controller)
            {
                controller.Show();
            });
        }

        public override Enum GetViewName()
        {
            return SceneNames.ViewPopupResultSNG;
        }

        public void SetupResults(int position, long prize)
        {
            // The position is turned into text and passed through AddPositionSubscript before it
            // is shown, while the prize is handed to SetText as the raw number.
            Position.SetText((string.Empty + position).AddPositionSubscript());
            Prize.SetText(prize);
        }
    }
}
