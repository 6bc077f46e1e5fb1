/*
 * Base controller for the settings popup. Subclasses supply the buttons and switches through the
 * abstract properties, and this class wires them to the login service, the settings service and
 * the support email helper. SetupInterface subscribes each switch so that toggling it writes
 * straight into the settings service. OnEnabled reads those settings back into the switches and
 * shows either the Facebook login button or the logout button, based on the current authentication
 * type. Each click handler closes the popup through OnClickCancel before it does its own work.
 */
namespace BranoVex.Interface.Common.PopupSetting
{
    using BranoVex.Auth;
    using BranoVex.Interface.Element;
    using BranoVex.Setting;

    public abstract class ControllerCommonPopupSetting : GuiPopupController
    {
        #region Fields

        /// <summary>
        ///     The login service
        /// </summary>
        private readonly IServiceLogin serviceLogin;

        private readonly IServiceSetting serviceSetting;
        private readonly HelperSupportEmail helperEmail;
        #endregion

      /// <summary>
      /// Subclasses return the concrete elements. RegisterClickHandler casts each button to
      /// ICommonElementButton, so every returned button must implement that interface.
      /// </summary>
      protected abstract IElementButton Cancel { get; }
      protected abstract IElementButton Support { get; }
      protected abstract IElementButton Help { get; }
      protected abstract IElementButton LoginFacebook { get; }
      protected abstract IElementButton Logout { get; }
      protected abstract IElementSwitch Sound { get; }
      protected abstract IElementSwitch Chat { get; }
      protected abstract IElementSwitch Vibrate { get; }
      protected abstract IElementButton ButtonTint { get; }
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="ControllerCommonPopupSetting" /> class.
        /// </summary>
        /// <param name="guiService">The gui service.</param>
        /// <param name="serviceLogin">The login service.</param>
        /// <param name="serviceSetting">The setting service.</param>
        /// <param name="helperEmail">The support email helper.</param>
        public ControllerCommonPopupSetting(IGuiService guiService, IServiceLogin serviceLogin,
            IServiceSetting serviceSetting, HelperSupportEmail helperEmail) : base(guiService)
        {
            this.helperEmail = helperEmail;
            this.serviceLogin = serviceLogin;
            this.serviceSetting = serviceSetting;
        }

        #endregion

        #region Properties

        #endregion

        #region Overrides of GuiPopupController

        protected override void OnEnabled()
        {
            // Facebook auth shows only Logout and Device auth shows only LoginFacebook. For any
            // other AuthType, both buttons stay hidden.
            Logout.SetActive(serviceLogin.AuthType == AuthenticationType.Facebook);
            this.LoginFacebook.SetActive(serviceLogin.AuthType == AuthenticationType.Device);
            // The switches are refreshed from the service every time the popup is enabled, so the
            // popup shows the stored values each time it opens.
            Chat.SetSwitch(serviceSetting.IsChatOn);
            this.Sound.SetSwitch(this.serviceSetting.IsSoundOn);
            Vibrate.SetSwitch(this.serviceSetting.IsVibrateOn);
        }

        /// <summary>
        /// Setup events on the interface.
        /// </summary>
        protected override void SetupInterface()
        {
            // Each subscription is an anonymous lambda that is never removed here. For as long as
            // the element lives, every switch change is written directly into the matching
            // setting.
            this.Chat.OnUpdatedEvent += (isOn) => { this.serviceSetting.IsChatOn = isOn; };

            this.Sound.OnUpdatedEvent += (isOn) => { this.serviceSetting.IsSoundOn = isOn; };

            this.Vibrate.OnUpdatedEvent += (isOn) => { this.serviceSetting.IsVibrateOn = isOn; };
        }

        /// <summary>
        /// Registers the event handler for all the clickable components.
        /// </summary>
        protected override void RegisterClickHandler()
        {
            ((ICommonElementButton)Help).Register(OnClickHelp);
            ((ICommonElementButton)Cancel).Register(OnClickCancel);
            ((ICommonElementButton)Logout).Register(OnClickLogout);
            ((ICommonElementButton)Support).Register(OnClickSupport);
            ((ICommonElementButton)LoginFacebook).Register(OnClickLoginFacebook);
            ((ICommonElementButton)ButtonTint).Register(OnClickCancel);
        }
        #endregion

        #region Helpers

        private void OnClickHelp(IGuiElement el)
        {
            // Closing first means this popup is already dismissed when the how-to-play popup
            // opens. The handlers below follow the same close-then-act order.
            this.OnClickCancel(el);
            this.GuiService.OpenPopup<Common.PopupHowToPlay.ControllerCommonPopupHowToPlay>();
        }

        private void OnClickLoginFacebook(IGuiElement el)
        {
            this.OnClickCancel(el);
            this.serviceLogin.LoginFacebook();
            
        }

        private void OnClickLogout(IGuiElement el)
        {
            this.OnClickCancel(el);
            this.serviceLogin.Logout();
        }

        private void OnClickSupport(IGuiElement el)
        {
            this.OnClickCancel(el);
            this.helperEmail.EmailSupport();
            
        }
        #endregion
    }
}
