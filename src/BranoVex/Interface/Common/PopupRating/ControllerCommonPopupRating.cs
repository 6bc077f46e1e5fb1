namespace BranoVex.Interface.Common.PopupRating
{
    using BranoVex.Interface.Element;
    using BranoVex.Rate;

    /// <summary>
    /// Controller common  popup rating.
    /// </summary>
    public abstract class ControllerCommonPopupRating : GuiPopupController
    {
        private readonly IServiceRate serviceRate;

       /// <summary>
       /// Subclasses supply the view element keys, so one controller can serve different rating
       /// layouts.
       /// </summary>
       protected abstract System.Enum EnumButtonTint();
       protected abstract System.Enum EnumButtonLater();
       protected abstract System.Enum EnumButtonCancel();
       protected abstract System.Enum EnumButtonLoveNow();

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ControllerCommonPopupRating"/> class.
        /// </summary>
        /// <param name="guiService">The gui service.</param>
        /// <param name="serviceRate">The service rate.</param>
        public ControllerCommonPopupRating(IGuiService guiService, IServiceRate serviceRate)
            : base(guiService)
        {
            this.serviceRate = serviceRate;
        }

        #endregion

        #region Overrides of GuiPopupController

        /// <summary>
        ///     Registers the event handler for all the clickable components.
        /// </summary>
        protected override void RegisterClickHandler()
        {
            ((ICommonElementButton)View.GetElement<IElementButton>(EnumButtonTint())).Register(OnClickCancel);
            ((ICommonElementButton)View.GetElement<IElementButton>(EnumButtonCancel())).Register(OnClickCancel);
            ((ICommonElementButton)View.GetElement<IElementButton>(EnumButtonLater())).Register(OnClickLater);
            ((ICommonElementButton)View.GetElement<IElementButton>(EnumButtonLoveNow()))
                .Register(OnClickRateNow);
        }

        /// <summary>
        /// Handles the on click cancel.
        /// </summary>
        /// <param name="element">The element.</param>
        protected override void OnClickCancel(IGuiElement element)
        {
            // Delegates unchanged, so subclasses can override cancel behaviour in one place.
            base.OnClickCancel(element);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Handles the on click later.
        /// </summary>
        /// <param name="el">The el.</param>
        private void OnClickLater(IGuiElement el)
        {
            // The popup is closed before the rate service is called, so any page or dialog the
            // service opens is not left under this popup.
            this.OnClickCancel(el);
            this.serviceRate.RemindLater();
        }

        /// <summary>
        /// Handles the on click rate now.
        /// </summary>
        /// <param name="el">The el.</param>
        private void OnClickRateNow(IGuiElement el)
        {
            this.OnClickCancel(el);
            this.serviceRate.OpenRatePage();
        }

        #endregion
    }
}
