/*
 * Runs the chips-and-coins shop popup on top of the shared IAP popup logic, which it extends
 * through overrides. SetupInterface builds four VIP pack subviews, a left and right one per
 * currency, and RegisterClickHandler wires the bonus-code field, the free-chips and watch-video
 * buttons and the two header tabs. Each time the popup is enabled it returns to the chips tab and
 * shows the free-chips and video offers only away from the table. RefreshList sorts each product
 * list, gives its first two products to the VIP subviews and passes the rest to
 * UpdateIAPScrollList. A successful purchase event opens the purchase-complete popup.
 */
using System;
using System.Collections.Generic;
using CmnTools.Suice;
using BranoVex.Analytics;
using BranoVex.Data;
using BranoVex.EventDispatcher;
using BranoVex.GameState;
using BranoVex.Input.UI;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupIAP;
using BranoVex.Interface.Element;
using BranoVex.InAppPurchase;
using BranoVex.Pokkt;
using BranoVex.Purchase;
using BranoVex.State;
using BranoVex.Util.Collection;
using BranoVex.Util.Extension;
using TeenPatti.BonusCodes;
using Teenpatti.Interface;
using Teenpatti.Interface.Views;
using TeenPatti.Interface;


namespace TeenPatti.IAP
{
    [Singleton]
    public class ControllerPopupIAP : ControllerCommonPopupIAP, IControllerPopupIAP
    {
        /// <summary>
        /// Two entries each once SetupVIPPacks has run, index 0 for the left pack and 1 for the
        /// right; null before that, so RefreshList must not run before SetupInterface.
        /// </summary>
        private IControllerSubviewVIPPack[] vipChips;
        private IControllerSubviewVIPPack[] vipCoins;

        private readonly IProviderVIPPack providerVIPPack;
        private readonly IPoolManagerIAPPack poolManagerIAPPack;
        private readonly IGuiService guiService;
        private readonly IBonusCodesService bonusCodeService;
        private readonly IAnalyticsService serviceAnalytics;
        private readonly PokktService pokktService;
        private readonly IServiceGameState serviceGameState;

        [Inject]
        public ControllerPopupIAP(IGuiService guiService, IProviderVIPPack providerVipPack, IPoolManagerIAPPack poolManagerIapPack, IBonusCodesService bonusCodeService, IAnalyticsService serviceAnalytics, PokktService pokktService, IServiceGameState serviceGameState) : base(guiService)
        {
            this.guiService = guiService;

            providerVIPPack = providerVipPack;
            poolManagerIAPPack = poolManagerIapPack;
            this.bonusCodeService = bonusCodeService;
            this.serviceAnalytics = serviceAnalytics;
            this.pokktService = pokktService;
            this.serviceGameState = serviceGameState;
        }

        /// <summary>
        /// Every element property here looks its element up on the view at each access; nothing is
        /// cached in this class.
        /// </summary>
        private IGuiElement ScrollConentChips
        {
            get { return View.GetElement(ElementsViewPopupIAP.ScrollContentChips); }
        }

        private IGuiElement ScrollConentCoins
        {
            get { return View.GetElement(ElementsViewPopupIAP.ScrollContentCoins); }
        }

        private IGuiElement ParentFreeChips
        {
            get { return View.GetElement(ElementsViewPopupIAP.ElementFreeChips); }
        }

        private IElementButton FreeChipsButton
        {
            get { return View.GetElement<IElementButton>(ElementsViewPopupIAP.FreeChipsButton); }
        }

        private IElementButton WatchVideoButton
        {
            get { return View.GetElement<IElementButton>(ElementsViewPopupIAP.WatchVideoButton); }
        }

        protected override IElementInputLabel InputCode
        {
            get { return View.GetElement<IElementInputLabel>(ElementsViewPopupIAP.BonusCode); }
        }

        private IElementTabButton TabButton
        {
            get { return View.GetElement<IElementTabButton>(ElementsViewPopupIAP.ElementTabs); }
        }

        private IElementButton TabChips
        {
            get { return View.GetElement<IElementButton>(ElementsViewPopupIAP.ElementHeaderButton0); }
        }

        private IElementButton TabCoins
        {
            get { return View.GetElement<IElementButton>(ElementsViewPopupIAP.ElementHeaderButton1); }
        }

        protected override IElementScroll ScrollBuyCoin
        {
            get { return View.GetElement<IElementScroll>(ElementsViewPopupIAP.ElementScrollPanelCoins); }
        }

        protected override ControllerCommonListBuyCoin ListBuyCoin
        {
            // Created on first access and bound to the ScrollBuyCoin element found at that moment;
            // later accesses return the same instance.
            get { return listBuyCoin ?? (listBuyCoin = new ControllerCommonListBuyCoin(ScrollBuyCoin)); }
        }

        protected override IElementScroll ScrollBuyChip
        {
            get { return View.GetElement<IElementScroll>(ElementsViewPopupIAP.ElementScrollPanelChips); }
        }

        protected override ControllerCommonListBuyChip ListBuyChip
        {
            // Same lazy pattern as ListBuyCoin, bound to the chips scroll panel.
            get { return listBuyChip ?? (listBuyChip = new ControllerCommonListBuyChip(ScrollBuyChip)); }
        }

        protected override void SetupInterface()
        {
            base.SetupInterface();
            // Runs after the base setup, so the view is available for the subview lookups.
            SetupVIPPacks();
        }

        private void SendCode(string code)
        {
            // A bonus code is sent only when the field is not empty; text made only of spaces
            // still counts as non-empty and is sent.
            if(InputCode.GetInput() != string.Empty)
            {
                bonusCodeService.UseChipsBonusCode(InputCode.GetInput());
            }
        }

        protected override void RegisterClickHandler()
        {
            base.RegisterClickHandler();

            InputCode.TextInputSubmitEvent += SendCode;
            FreeChipsButton.Register(OnClickFreeChips);
            WatchVideoButton.Register(OnClickWatchVideo);

            // Tabs are registered after the base handlers and the bonus, free-chips and video
            // handlers.
            SetupTabs();
        }

        private void SetupTabs()
        {
            TabButton.RegisterTab(TabChips, OnClickChips);
            TabButton.RegisterTab(TabCoins, OnClickCoins);
        }

        private void SetupVIPPacks()
        {
            // The left subview is created before the right one, so after sorting the
            // highest-ordered product lands on the left.
            vipChips = new[]
            {
                providerVIPPack.CreateVIPPack(View.GetSubView(ElementsViewPopupIAP.VipPackChipsLeft)),
                providerVIPPack.CreateVIPPack(View.GetSubView(ElementsViewPopupIAP.VipPackChipsRight)),
            };

            vipCoins = new[]
            {
                providerVIPPack.CreateVIPPack(View.GetSubView(ElementsViewPopupIAP.VipPackCoinsLeft)),
                providerVIPPack.CreateVIPPack(View.GetSubView(ElementsViewPopupIAP.VipPackCoinsRight)),
            };
        }

        protected override void OnEnabled()
        {
            base.OnEnabled();

            // Each enable resets the popup to the chips tab, whichever tab was open last.
            TabButton.SelectTab(TabChips);
            // Both visibility checks are repeated on every enable, because the game state and the
            // video download can change between openings.
            ParentFreeChips.SetActive(ShowFreeChipsButton());
            WatchVideoButton.SetActive(ShowWatchVideoAddButton());
        }

        private bool ShowFreeChipsButton()
        {
            // Only the TABLE state hides the free-chips group; every other state shows it.
            return !(serviceGameState.GameState == GameState.TABLE);
        }

        private bool ShowWatchVideoAddButton()
        {
            // Both conditions must hold: a downloaded video and a state other than TABLE.
            return pokktService.IsVideoDownloaded() && !(serviceGameState.GameState == GameState.TABLE);
        }

        public override void OpenChipsTab()
        {
            TabButton.SelectTab(TabChips);
        }
        public override void OpenCoinsTab()
        {
            TabButton.SelectTab(TabCoins);
        }

        private void OnClickFreeChips(IGuiElement obj)
        {
            serviceAnalytics.ReportRequestedOffers();
            pokktService.GetFreeCoinsFromPokket();
        }

        private void OnClickChips(IGuiElement obj)
        {
            OpenChipsTab();
        }

        private void OnClickCoins(IGuiElement obj)
        {
            OpenCoinsTab();
        }
        private void OnClickWatchVideo(IGuiElement obj)
        {
            // The button is hidden before the video is requested and stays hidden until the next
            // OnEnabled re-checks it.
            WatchVideoButton.SetActive(false);
            pokktService.GetVideo();
        }

        protected override void RefreshList()
        {
            RefreshVipPacks(ListBuyChip, listProductChip, vipChips);
            RefreshVipPacks(ListBuyCoin, listProductCoin, vipCoins);
        }

        private void RefreshVipPacks(ControllerCommonListIAP list, List<DataContainer<AppProduct>> products, IControllerSubviewVIPPack[] subViews)
        {
           
            // Sorts the list in place, highest DisplayOrer first: orders 1, 5, 3 become 5, 3, 1.
            products.Sort(new Comparison<DataContainer<AppProduct>>((x, y) => y.Data.DisplayOrer.CompareTo(x.Data.DisplayOrer)));

            // Needs at least two products; with fewer, products[1] throws
            // ArgumentOutOfRangeException.
            subViews[0].SetPackData(products[0]);
            subViews[1].SetPackData(products[1]);
            
            // Everything after the two VIP packs goes to the scroll list: with five products,
            // GetRange(2, 3) passes indices 2 to 4.
            UpdateIAPScrollList(list, products.GetRange(2, products.Count - 2));
        }

        [EventListener]
        public void EventOnPurchaseComplete(EventPurchaseSuccessfull purchase)
        {
            // Opening is skipped while the completion popup is already showing, so a second
            // success event only takes effect once it has closed.
            if(!guiService.IsPopupOpen<ControllerPurchaseComplete>())
            {
                guiService.OpenPopup<ControllerPurchaseComplete>(c=> c.Update(purchase.Amount, purchase.Type));
            }
        }

        protected override ControllerCommonDynamicIAP SpawnItemIAP(DataContainer<AppProduct> product)
        {
			// CHIPS products go under the chips scroll content; any other product type goes under
			// the coins content.
			IGuiElement targetScrollConent = (product.Data.Type == ProductType.CHIPS) ? ScrollConentChips : ScrollConentCoins;
            // The pooled item is parented under the chosen content and reset to local origin and
            // unit scale by the pool manager.
            ControllerDynamicIAP shopItem = poolManagerIAPPack.GetControllerIAPItem(targetScrollConent);
            shopItem.UpdateAppProduct(product);
            return shopItem;
        }

        public override Enum GetViewName()
        {
            return SceneNames.ViewPopupIAP;
        }
    }
}
