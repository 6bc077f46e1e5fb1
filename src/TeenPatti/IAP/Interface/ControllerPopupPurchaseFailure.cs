/*
 * Shows the popup after a failed purchase. It offers a close action, which both the close button
 * and the background trigger, and an email-support action. The email action closes the popup and
 * then starts a support email containing the player's unique id, read from the player service.
 */
using System;
using CmnTools.Suice;
using BranoVex.Config;
using BranoVex.Device;
using BranoVex.Player;
using BranoVex.Setting;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using TeenPatti.Interface;
using UnityEngine;

namespace TeenPatti.IAP.Interface
{
    [Singleton]
    public class ControllerPopupPurchaseFailure : GuiPopupController, IControllerPopupPurchaseFailure
    {
        /// <summary>
        /// The device plugin, support config and email helper are injected through the constructor
        /// and are fixed for the lifetime of this singleton.
        /// </summary>
        private readonly IDevicePlugin devicePlugin;
        private readonly IPlayerService servicePlayer;
        private readonly HelperSupportEmail serviceEmail;
        private readonly BranoVexConfig config;

        [Inject]
        public ControllerPopupPurchaseFailure(IGuiService guiService, HelperSupportEmail serviceEmail, IPlayerService servicePlayer, IDevicePlugin devicePlugin, BranoVexConfig config) : base(guiService)
        {
            this.config = config;
            this.devicePlugin = devicePlugin;
            this.serviceEmail = serviceEmail;
            this.servicePlayer = servicePlayer;
        }

        protected override void SetupInterface()
        {
            // The close button and the tap-catching background both route to OnClickCancel, so a
            // tap outside the dialog dismisses it.
            View.GetElement<IElementButton>(ElementsPurchaseFailure.ButtonClose).Register(OnClickCancel);
            View.GetElement<IElementButton>(ElementsPurchaseFailure.ButtonEmail).Register(OnClickButtonEmail);
            View.GetElement<IElementButton>(ElementsPurchaseFailure.TextureBackground).Register(OnClickCancel);
        }

        private void OnClickButtonEmail(IGuiElement obj)
        {
            // The popup is closed before the email is started, so it is gone whether or not the
            // email step succeeds.
            OnClickCancel(obj);
            // The body lines are passed as an array; here it holds one line with the player id
            // taken from MyPlayerData.PlayerInfo.UniqueId.
            serviceEmail.EmailSupport(new string[] {string.Format("Player Id: " + servicePlayer.MyPlayerData.PlayerInfo.UniqueId)});
        }

        private void OnClickButtonWA(IGuiElement obj)
        {
            OnClickCancel(obj);
            devicePlugin.createWhatsAppContactIfDoesntExist(config.SupportConfig.PhoneNumber, config.SupportConfig.DisplayName, config.SupportConfig.EmailAddress);
            devicePlugin.OpenWhatsAppNumber(config.SupportConfig.PhoneNumber);
        }

        private void OnClickButtonCall(IGuiElement obj)
        {
            OnClickCancel(obj);
            Application.OpenURL("tel://" + config.SupportConfig.PhoneNumber);
        }

        public override Enum GetViewName()
        {
            return SceneNames.ViewPopupPurchaseFailure;
        }
    }
}
