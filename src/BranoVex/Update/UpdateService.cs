using System;
using CmnTools.Suice;
using BranoVex.Config;
using BranoVex.Data;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupConfirmation;
using BranoVex.Interface.Element;
using BranoVex.Interface.Views;
using BranoVex.Rate;

namespace BranoVex.Update
{
    /// <summary>
    /// Compares this client's version with the server's bounds for its client source: below
    /// MinVersion the update is required (and the server refuses the auth), below LatestVersion it
    /// is offered. Update opens the store page.
    /// </summary>
    [Singleton]
    public class UpdateService
    {
        private readonly BranoVexConfig config;
        private readonly IGuiService guiService;
        private readonly IServiceRate serviceRate;

        [Inject]
        public UpdateService(BranoVexConfig config, IGuiService guiService, IServiceRate serviceRate)
        {
            this.config = config;
            this.guiService = guiService;
            this.serviceRate = serviceRate;
        }

        public void ProcessClientVersions(ClientVersionData[] versions)
        {
            int clientVersion = config.AuthConfig.ClientVersion;
            ClientVersionData version = Array.Find(versions, v => v.ClientSource == config.AuthConfig.clientSource);
            if (version == null)
            {
                return;
            }

            if (clientVersion < version.MinVersion)
            {
                ShowRequiredUpdate();
            }
            else if (clientVersion < version.LatestVersion)
            {
                guiService.ShowConfirmationPopup(new PopupCommonConfirmationData(
                    GameDataKey.ServiceAuth_OutOfDate_MessageTitle.ToLocalizationText(),
                    GameDataKey.ServiceAuth_OutOfDate_MessageOptional.ToLocalizationText(),
                    GameDataKey.ServiceAuth_OutOfDate_ButtonYes.ToLocalizationText(),
                    GameDataKey.ServiceAuth_OutOfDate_ButtonNo.ToLocalizationText()),
                    serviceRate.OpenRatePage, true);
            }
        }

        /// <summary>
        /// The required update has no close: its one button opens the store page, and whatever closes it (the button,
        /// the back key or another popup) shows it again.
        /// </summary>
        private void ShowRequiredUpdate()
        {
            guiService.ShowConfirmationPopup(new PopupCommonConfirmationData(
                GameDataKey.ServiceAuth_OutOfDate_MessageTitle.ToLocalizationText(),
                GameDataKey.ServiceAuth_OutOfDate_MessageRequired.ToLocalizationText(),
                GameDataKey.ServiceAuth_OutOfDate_ButtonYes.ToLocalizationText(),
                GameDataKey.ServiceAuth_OutOfDate_ButtonNo.ToLocalizationText()),
                serviceRate.OpenRatePage, true, popup =>
                {
                    popup.View.GetElement<IElementButton>(ElementsViewCommonPopupConfirmation.ButtonDeny).SetActive(false);
                    popup.View.GetElement<IElementButton>(ElementsViewCommonPopupConfirmation.TextureBackground).SetEnabled(false);
                    popup.RegisterDisabledEvent(ShowRequiredUpdate, true);
                });
        }
    }
}
