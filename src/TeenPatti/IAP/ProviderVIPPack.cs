/*
 * Creates VIP pack subview controllers for ControllerPopupIAP. Each call builds a new
 * ControllerSubviewVIPPack from the injected services, attaches the given view and returns it.
 * Nothing is cached, so four calls give four separate controllers.
 */
using CmnTools.Suice;
using BranoVex.Interface;
using BranoVex.Purchase;
using BranoVex.Scripts.IAP;
using TeenPatti.Scripts.Store;

namespace TeenPatti.IAP
{
    [Singleton]
    public class ProviderVIPPack : IProviderVIPPack
    {

        private readonly IGuiService guiService;
        private readonly IMobilePurchaseService mobilePurchase;
        private readonly IServicePurchaseAnalytics servicePurchaseAnalytics;

        [Inject]
        public ProviderVIPPack(IGuiService guiService,IMobilePurchaseService mobilePurchase, IServicePurchaseAnalytics servicePurchaseAnalytics)
        {
            this.guiService = guiService;
            this.mobilePurchase = mobilePurchase;
            this.servicePurchaseAnalytics = servicePurchaseAnalytics;
        }

        public IControllerSubviewVIPPack CreateVIPPack(IGuiView view)
        {
            IControllerSubviewVIPPack controller = new ControllerSubviewVIPPack(guiService, mobilePurchase, servicePurchaseAnalytics);
            // The view has to be attached before the controller is used; SetPackData reads labels
            // from it.
            controller.SetView(view);
            return controller;
        }
    }
}
