/*
 * Runs the settings menu as a panel that slides rightward from HIDE_X to open and back to close,
 * with toggles and buttons bound to the audio, chat, vibration, personalization, login and support
 * services. SetupInterface parks the panel off-screen and binds the Facebook-connect bonus label
 * to config updates. Each OnEnabled re-reads toggle and login state from the services and slides
 * the panel in. Tint, close, back, logout, help and support all slide out first, and Hide then
 * resets the position and disables the popup; Facebook login instead disables at once.
 */
using System;
using System.Globalization;
using CmnTools.Suice;
using BranoVex.Auth;
using BranoVex.Data;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Interface.Slide;
using BranoVex.Interface.Views;
using BranoVex.Player;
using BranoVex.Setting;
using BranoVex.Util.TaskManager;
using TeenPatti.Audio;
using TeenPatti.Config;
using TeenPatti.Data;
using TeenPatti.HowToPlay;
using TeenPatti.PopupChat;
using TeenPatti.Vibrate;
using Teenpatti.Interface.Views;

namespace TeenPatti.PopupSettings
{
	[Singleton]
	public class ControllerPopupSettings : GuiPopupController, IControllerPopupSettings
	{
		/// <summary>
		/// SLIDE_DISTANCE equals the gap between the two positions (-600 + 355 = -245), so one
		/// slide of that length from HIDE_X ends at SHOW_X.
		/// </summary>
		private const float HIDE_X = -600;
		private const float SHOW_X = -245;
		private const float SLIDE_DISTANCE = 355;
		
		private readonly IGuiService guiService;
		private readonly IUnityTaskManager taskManager;
		private readonly IServiceSave serviceSave;
		private readonly IServiceLogin serviceLogin;
		private readonly IServiceConfig serviceConfig;
		private readonly IServiceVibrate serviceVibrate;
		private readonly IServiceAudio serviceAudio;
		private readonly IServiceChat serviceChat;
		private readonly IPlayerService servicePlayer;
		private readonly HelperSupportEmail supportEmail;
		private readonly SlideTool slide = new SlideTool();
		
		/// <summary>
		/// A fixed culture formats the bonus number the same way whatever the device locale is.
		/// </summary>
		private readonly CultureInfo culture = new CultureInfo("en-US");

		[Inject]
		public ControllerPopupSettings(IGuiService guiService, IUnityTaskManager taskManager, IServiceSave serviceSave, 
			IServiceLogin serviceLogin, IServiceConfig serviceConfig, IServiceVibrate serviceVibrate, IServiceAudio serviceAudio,
			IServiceChat serviceChat, IPlayerService servicePlayer, HelperSupportEmail supportEmail ) : base(guiService)
		{
			this.servicePlayer = servicePlayer;
			this.guiService = guiService;
			this.taskManager = taskManager;
			this.serviceSave = serviceSave;
			this.serviceLogin = serviceLogin;
			this.serviceConfig = serviceConfig;
			this.serviceVibrate = serviceVibrate;
			this.serviceAudio = serviceAudio;
			this.serviceChat = serviceChat;
			this.supportEmail = supportEmail;
		}
		
		private IGuiElement Parent 
		{
			get { return View.GetElement(ElementsViewPopupSettingsMenu.ElementBackground); }
		}
		
		private IElementButton ButtonTint
		{
			get { return View.GetElement<IElementButton>(ElementsViewPopupSettingsMenu.ElementButtonTint); }
		}
		
		private IElementButton ButtonClose
		{
			get { return View.GetElement<IElementButton>(ElementsViewPopupSettingsMenu.ElementButtonClose); }
		}
		
		private IElementButton ButtonSupport
		{
			get { return View.GetElement<IElementButton>(ElementsViewPopupSettingsMenu.ButtonSupport); }
		}
		
		private IElementButton ButtonHelp
		{
			get { return View.GetElement<IElementButton>(ElementsViewPopupSettingsMenu.ButtonHelp); }
		}
		
		private IElementLabel FBBonus
		{
			get { return View.GetElement<IElementLabel>(ElementsViewPopupSettingsMenu.ElementFBConnectPrize); }
		}
		
		private IElementButton ButtonLogout
		{
			get { return View.GetElement<IElementButton>(ElementsViewPopupSettingsMenu.ButtonLogout); }
		}
		
		private IElementButton ButtonLogin
		{
			get { return View.GetElement<IElementButton>(ElementsViewPopupSettingsMenu.ElementConnectFB); }
		}

		private IElementToggleButton ToggleSound
		{
			get { return View.GetElement<IElementToggleButton>(ElementsViewPopupSettingsMenu.ToggleSound); }
		}
		
		private IElementToggleButton ToggleChat
		{
			get { return View.GetElement<IElementToggleButton>(ElementsViewPopupSettingsMenu.ToggleChat); }
		}
		
		private IElementToggleButton ToggleVibrate
		{
			get { return View.GetElement<IElementToggleButton>(ElementsViewPopupSettingsMenu.ToggleVibrate); }
		}
		
		private IElementToggleButton TogglePersonalization
		{
			get { return View.GetElement<IElementToggleButton>(ElementsViewPopupSettingsMenu.TogglePersonalization); }
		}

		protected override void SetupInterface ()
		{
			base.SetupInterface();
			
			ButtonTint.SetActive(false);
			Parent.SetLocalPositionX(HIDE_X);
			// The panel must start at HIDE_X because SlideIn moves from that position. The tint
			// stays off until the panel actually opens.
			slide.UpdateSettings(Parent, SLIDE_DISTANCE, 0.25f);

			// The label is set once from the current value and then kept current by the event, so
			// it is correct even if no update ever arrives.
			UpdateFacebookConnectBonus(serviceConfig.FBConnectBonus.Data);
			serviceConfig.FBConnectBonus.OnUpdatedEvent += UpdateFacebookConnectBonus;
		}

		protected override void RegisterClickHandler()
		{
			base.RegisterClickHandler();
			
			ButtonTint.Register(ele => { SlideOut(); });
			ButtonClose.Register(ele => { SlideOut(); });
			
			ButtonSupport.Register(OnClickButtonSupport);
			ButtonHelp.Register(OnClickButtonHelp);
			ButtonLogout.Register(OnClickLogout);
			ButtonLogin.Register(OnClickLogin);
			
			ToggleSound.Register(OnClickSound);
			ToggleChat.Register(OnClickChat);
			ToggleVibrate.Register(OnClickVibrate);
			TogglePersonalization.Register(OnClickPersonalization);
		}

		protected override void OnEnabled()
		{
			base.OnEnabled();
			// Toggles are refreshed on every enable, not just once, so changes made elsewhere
			// while the menu was hidden show up correctly.
			SetupButtons();
			SlideIn();
		}

		public override void OnBack()
		{
			base.OnBack();
			SlideOut();
		}

		private void SetupButtons()
		{
			ToggleSound.SetToggle(serviceAudio.SoundEnabled);
			ToggleChat.SetToggle(serviceChat.ChatEnabled);
			ToggleVibrate.SetToggle(serviceVibrate.Vibration);
			TogglePersonalization.SetToggle(serviceSave.IsPersonalizationOn);
			
			// Exactly one of the two buttons is shown: login for guest accounts and logout for
			// everyone else.
			ButtonLogin.SetActive(serviceLogin.IsLoggedInAsGuest);
			ButtonLogout.SetActive(!serviceLogin.IsLoggedInAsGuest);
		}

		private void SlideIn()
		{
			ButtonTint.SetActive(true);
			// The tint is enabled before the slide starts, so tapping outside the panel closes it
			// both during and after the animation.
			slide.Move(HIDE_X, SlideTool.Direction.RIGHT);
		}

		private void SlideOut()
		{
			// Hide is passed as the completion callback, so deactivation waits until the slide-out
			// finishes.
			slide.Move(SHOW_X, SlideTool.Direction.LEFT, Hide);
		}

		private void Hide()
		{
			ButtonTint.SetActive(false);
			// Snapping back to HIDE_X leaves the panel where the next SlideIn expects to start.
			Parent.SetLocalPositionX(HIDE_X);
			Disable();
		}
		
		private void OnClickPersonalization(IGuiElement obj)
		{
			// Each toggle handler copies the toggle's current IsOn into the matching service
			// setting.
			serviceSave.IsPersonalizationOn = TogglePersonalization.IsOn;
		}

		private void OnClickVibrate(IGuiElement obj)
		{
			serviceVibrate.Vibration = ToggleVibrate.IsOn;
		}

		private void OnClickChat(IGuiElement obj)
		{
			serviceChat.ChatEnabled = ToggleChat.IsOn;
		}

		private void OnClickSound(IGuiElement obj)
		{
			serviceAudio.SoundEnabled = ToggleSound.IsOn;
		}

		private void OnClickLogin(IGuiElement obj)
		{
			// Closes at once, skipping both the slide-out and Hide, before starting Facebook
			// login.
			Disable();
			serviceLogin.LoginFacebook();
		}

		private void OnClickLogout(IGuiElement obj)
		{
			SlideOut();
			serviceLogin.Logout();
		}

		private void OnClickButtonHelp(IGuiElement obj)
		{
			SlideOut();
			GuiService.OpenPopup<ControllerPopupHowToPlay>(null, false, false);
		}
		
		private void OnClickButtonSupport(IGuiElement obj)
		{
			SlideOut();
			// The support message carries the player's unique id, so a request can be tied to an
			// account.
			supportEmail.EmailSupport("Player Id: " + servicePlayer.MyPlayerData.PlayerInfo.UniqueId);
		}

		private void UpdateFacebookConnectBonus(int bonus)
		{
			FBBonus.SetText(bonus.ToString(culture));
		}
		
		public override Enum GetViewName()
		{
			return TeenPatti.Interface.SceneNames.ViewPopupSettingsMenu;
		}
	}
}
