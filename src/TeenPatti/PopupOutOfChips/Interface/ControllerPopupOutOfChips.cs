/*
 * Runs the out-of-chips popup, which shows either a two-button layout (quick buy, buy now) or a
 * three-button layout that adds a watch-video button. Packet listeners decide whether the popup
 * may appear at the current table and open it when the server reports an insufficient table
 * balance. An event listener tracks whether the player is at a table. UpdateIAPPackage sets the
 * layout flag, and the label overrides read the same flag so prices and chip amounts go to the
 * visible layout.
 */
namespace TeenPatti.PopupOutOfChips.Interface
{
    using CmnTools.Suice;
    using BranoVex.Interface;
    using BranoVex.Interface.Common.PopupOutOfChips;
    using BranoVex.Interface.Element;
    using BranoVex.Interface.Views;
    using BranoVex.InAppPurchase;
    using BranoVex.Network.Packets;
    using BranoVex.Purchase;
    using BranoVex.State;
    using BranoVex.EventDispatcher;
    using BranoVex.GameState.Event;
    using BranoVex.Pokkt;
    using TeenPatti.Interface;
    using TeenPatti.Network.Packets;
    using System;
    using TeenPatti.IAP;

    [Singleton]
    public class ControllerPopupOutOfChips : CommonControllerPopupOutOfChips
    {
        private readonly PokktService pokktService;
        /// <summary>
        /// Stays false until a table-info packet arrives, so insufficient-balance packets received
        /// before then open nothing.
        /// </summary>
        private bool shouldDisplayAtThisTable = false;
        private bool shouldShowWatchVideoButton = false;
        /// <summary>
        /// Starts as LOBBY in Initialize and then follows EventGameStateUpdated.
        /// </summary>
        private GameState gameState;

        [Inject]
        public ControllerPopupOutOfChips(IGuiService guiService, BranoVex.InAppPurchase.IServiceIAP serviceIAP, IMobilePurchaseService servicePurchase, PokktService pokktService)
            : base(guiService, serviceIAP, servicePurchase)
        {
            this.pokktService = pokktService;
        }

        /// <summary>
        /// Asks the Pokkt service on every read rather than caching the answer.
        /// </summary>
        private bool IsVideoCached { get { return pokktService.IsVideoDownloaded(); } }


        private IGuiElement TwoButtonsParent { get { return View.GetElement(ElementsViewCommonPopupOutOfChips.TwoButtons); } }
        private IGuiElement ThreeButtonsParent { get { return View.GetElement(ElementsViewCommonPopupOutOfChips.ThreeButtons); } }
        protected override IElementButton BackgroundTint { get { return View.GetElement<IElementButton>(ElementsViewCommonPopupOutOfChips.TextureBackground); } }
        protected override IElementButton CloseButton { get { return View.GetElement<IElementButton>(ElementsViewCommonPopupOutOfChips.ButtonClose); } }
        /// <summary>
        /// Picks the _3 label when the three-button layout is shown, otherwise the _2 label, so the
        /// text lands on the visible buttons.
        /// </summary>
        protected override IElementLabel LabelPrice { get { return this.CanShowWatchVideoButton() ? View.GetElement<IElementLabel>(ElementsViewCommonPopupOutOfChips.LabelPrice_3) : View.GetElement<IElementLabel>(ElementsViewCommonPopupOutOfChips.LabelPrice_2); } }
        protected override IElementLabel LabelChipAmount { get { return this.CanShowWatchVideoButton() ? View.GetElement<IElementLabel>(ElementsViewCommonPopupOutOfChips.LabelChipsAmount_3) : View.GetElement<IElementLabel>(ElementsViewCommonPopupOutOfChips.LabelChipsAmount_2); } }

        public override void Initialize()
        {
            base.Initialize();
            this.gameState = GameState.LOBBY;
        }

        protected override void SetupInterface()
        {
            base.SetupInterface();
            // The lambdas read appProduct when clicked, not when registered, so the buttons in
            // both layouts act on whatever product is current at that moment.
            this.View.GetElement<IElementButton>(ElementsViewCommonPopupOutOfChips.ButtonQuickBuy_2).Register(el => this.OnClickQuickBuy(this.appProduct), false);
            this.View.GetElement<IElementButton>(ElementsViewCommonPopupOutOfChips.ButtonQuickBuy_3).Register(el => this.OnClickQuickBuy(this.appProduct), false);
            this.View.GetElement<IElementButton>(ElementsViewCommonPopupOutOfChips.ButtonBuyNow_2).Register(el => this.OnClickBuyNow(this.appProduct), false);
            this.View.GetElement<IElementButton>(ElementsViewCommonPopupOutOfChips.ButtonBuyNow_3).Register(el => this.OnClickBuyNow(this.appProduct), false);
            this.View.GetElement<IElementButton>(ElementsViewCommonPopupOutOfChips.ButtonWatchVideo_3).Register(el => this.OnClickWatchVideo(), false);
        }

        private void OnClickWatchVideo()
        {
            this.Disable();
            this.pokktService.GetVideo();
        }

        [EventListener]
        public void EventGameStateUpdated(EventGameStateUpdated evt)
        {
            this.gameState = evt.GameState;
        }

        [PacketListener]
        public void OnTableInfoPacket(SM_TABLE_INFO packet)
        {
            // A zero template id marks a table where the popup may show; any other id suppresses
            // it until the next table-info packet.
            this.shouldDisplayAtThisTable = packet.sngTemplateId == 0;
        }

        [PacketListener]
        public void OnReceivedInsufficientBalance(SM_INSUFFICIENT_TABLE_BALANCE packet)
        {
            if (this.shouldDisplayAtThisTable)
            {
                // The required chip amount reaches the opened instance as UpdateIAPPackage's
                // minBet argument.
                GuiService.OpenPopup<ControllerPopupOutOfChips>(c => c.UpdateIAPPackage(packet.requiredChips), false, false);
            }
        }

        private void OnClickQuickBuy(AppProduct product)
        {
            // Closes this popup the same way the close button does before the store purchase
            // starts.
            this.OnClickCancel(this.CloseButton);
            this.servicePurchase.PurchaseProduct(product.ProductId, new System.Collections.Generic.Dictionary<string, string>());
        }

        private void OnClickBuyNow(AppProduct product)
        {
            this.OnClickCancel(this.CloseButton);
            GuiService.OpenPopup<ControllerPopupIAP>(null, false, false);
        }

        public override void UpdateIAPPackage(long minBet)
        {
            // Video is offered anywhere but at a table, and only if the video is also downloaded;
            // for example, in LOBBY this flag is true.
            this.shouldShowWatchVideoButton = this.gameState != GameState.TABLE;
            // The two layouts use opposite results of the same condition, so exactly one is
            // active.
            this.TwoButtonsParent.SetActive(!this.CanShowWatchVideoButton());
            this.ThreeButtonsParent.SetActive(this.CanShowWatchVideoButton());
            // Runs after the flag and layouts are set, so LabelPrice and LabelChipAmount resolve
            // to the active layout if they are read during the base call.
            base.UpdateIAPPackage(minBet);
        }

        private bool CanShowWatchVideoButton()
        {
            return this.shouldShowWatchVideoButton && IsVideoCached;
        }

        public override Enum GetViewName()
        {
            return SceneNames.ViewCommonPopupOutOfChips;
        }

    }
}
