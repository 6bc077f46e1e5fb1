/*
 * Sets up dependency-injection bindings for shared services. It first loads the BranoVexConfig
 * asset from Resources and binds it as a singleton. The config then decides several bindings:
 * whether Facebook is bound, the logger's debug flag, and whether purchases go through Boku direct
 * pay or Google Play. Subclasses supply their own common service bindings and may add more in
 * OnConfigure, which runs after all defaults.
 */
using CmnTools.Suice;
using BranoVex.Analytics;
using BranoVex.Config;
using BranoVex.Device;
using BranoVex.Network;
using BranoVex.Purchase;
using BranoVex.SocialPlatforms;
using BranoVex.SocialPlatforms.Facebook;
using BranoVex.SocialPlatforms.Facebook.P31;
using System;
using Toolbox.Util;
using UnityEngine;

namespace BranoVex.Injector
{
    public abstract class UnityCommonsModule : AbstractModule
    {

        private const string CONFIG_RESOURCE_PATH = "Config/BranoVexConfig";
        
        private BranoVexConfig config = null;

        protected UnityCommonsModule()
        {

        }

        /// <summary>
        /// Called last in Configure, so a subclass override sees every default binding already
        /// made.
        /// </summary>
        protected virtual void OnConfigure()
        { }

        public override void Configure()
        {
            // Load the config to configure the modules.
            Bind<BranoVexConfig>().ToInstance(config = (BranoVexConfig)Resources.Load(CONFIG_RESOURCE_PATH, typeof(BranoVexConfig))).In(Scope.SINGLETON);

            ConfigureDevicePlugin();
            ConfigureLogger();
            ConfigureFacebook();
            ConfigureGameAnalytics();
            ConfigureSocialPlatforms();
            ConfigureTapjoy();
            ConfigurePurchaseService();
            ConfigureCommonServiceImplementations();
            ConfigureLocalytics();

            OnConfigure();
        }

        private void ConfigureLocalytics()
        {
            Bind<ILocalyticsService>().To<DefaultLocalyticsService>().In(Scope.SINGLETON);
        }

        private void ConfigureDevicePlugin()
        {
            // The device plugin is always the Android implementation, whatever the platform.
            Bind<IDevicePlugin>().To<AndroidDevicePlugin>().In(Scope.SINGLETON);
        }

        private void ConfigureFacebook()
        {
            // With Facebook disabled in config, no IServiceFacebook binding is made at all.
            if (config.FacebookConfig.Enabled)
            {
                Bind<IServiceFacebook>().To<P31ServiceFacebook>().In(Scope.SINGLETON);
            }
        }

        private void ConfigureLogger()
        {
            Toolbox.Util.Debug.LogDebugEnabled = config.LoggerConfig.ShowDebugMessages;
        }

        private void ConfigureGameAnalytics()
        {
            // AnalyticsManager is bound to itself as a singleton so ProvidesAnalyticsService can
            // hand out that same instance as IAnalyticsService.
            Bind<AnalyticsManager>().To<AnalyticsManager>().In(Scope.SINGLETON);
        }

        [Provides(Scope.SINGLETON)]
        public IAnalyticsService ProvidesAnalyticsService(AnalyticsManager analyticsManager)
        {
            return analyticsManager;
        }

        private void ConfigureSocialPlatforms()
        {
            if (config.SocialServiceConfig.Enabled)
            {
                
            }
        }

        private void ConfigureTapjoy()
        {
        }

        /// <summary>
        /// Client sources whose purchases are routed to the Boku direct pay gateway.
        /// </summary>
        private ClientSource[] BokuDirectPayClients =
        {
            ClientSource.MICROMAX, ClientSource.FINESSE, ClientSource.KARBONN,
            ClientSource.IBALL, ClientSource.INTEX
        };

        private void ConfigurePurchaseService()
        {
            if (UseBokuDirectPayGateway())
            {
                Bind<IMobilePurchaseService>().To<BokuDirectPayPurchaseService>().In(Scope.SINGLETON);
            }
            else
            {
                Bind<IMobilePurchaseService>().To<GooglePlayPurchaseService>().In(Scope.SINGLETON);
            }
        }

        private bool UseBokuDirectPayGateway()
        {
            ClientSource currentClientSource = config.AuthConfig.clientSource;

            // Example: a clientSource of KARBONN matches an entry and selects Boku; any source not
            // in the five-entry list selects Google Play.
            return Array.Exists(BokuDirectPayClients, source => source == currentClientSource);
        }

        protected abstract void ConfigureCommonServiceImplementations();

    }
}
