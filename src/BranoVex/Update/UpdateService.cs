using System;
using CmnTools.Suice;
using BranoVex.Config;
using BranoVex.Data;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupConfirmation;
using BranoVex.Interface.Views;
using BranoVex.Rate;

namespace BranoVex.Update
{
    /// <summary>
    /// Compares this client's version with the server's bounds for its client source: below
    /// MinVersion the update is required, below LatestVersion it is offered. Yes opens the store
    /// page.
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
                guiService.ShowGenericPopup(new PopupCommonMessageData(
                    GameDataKey.ServiceAuth_OutOfDate_MessageTitle.ToLocalizationText(),
                    GameDataKey.ServiceAuth_OutOfDate_MessageRequired.ToLocalizationText(),
                    GameDataKey.ServiceAuth_OutOfDate_ButtonYes.ToLocalizationText()),
                    true, null, serviceRate.OpenRatePage);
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
    }
}
