/*
 * Adapts the shared rating popup controller to the Teen Patti rate view by naming that view's
 * scene and the elements that fill the tint, later, cancel and rate-now button roles.
 */
using System;
using CmnTools.Suice;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupRating;
using BranoVex.Rate;
using BranoVex.ResourceBundles;
using TeenPatti.Interface;
using Teenpatti.Interface.Views;

namespace TeenPatti.PopupRate
{
    public class ControllerPopupTeenPattiRate : ControllerCommonPopupRating
    {
        /// <summary>
        /// The injected services are handed to the base class unchanged.
        /// </summary>
        [Inject]
        public ControllerPopupTeenPattiRate(IGuiService guiService, IServiceRate serviceRate)
            : base(guiService, serviceRate)
        { }
        public override Enum GetViewName()
        {
            return SceneNames.ViewPopupRate;
        }

        protected override Enum EnumButtonTint()
        {
            return ElementsViewPopupRate.ButtonBackgroundTint;
        }

        protected override Enum EnumButtonLater()
        {
            return ElementsViewPopupRate.ButtonRateLater;
        }

        /// <summary>
        /// The cancel role is filled by the view's close button.
        /// </summary>
        protected override Enum EnumButtonCancel()
        {
            return ElementsViewPopupRate.ButtonClose;
        }

        protected override Enum EnumButtonLoveNow()
        {
            return ElementsViewPopupRate.ButtonRateNow;
        }
    }
}
