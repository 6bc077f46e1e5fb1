/*
 * Shows a store payment page inside a web view popup. SetupPaymentGateway builds a fresh
 * UniWebView game object, styles it, subscribes to its load, close and inset events, clears its
 * cache and loads the given URL. A successful load makes the page visible, and a failed one shows
 * a localized error popup that includes the error text. When the page asks to close, the popup is
 * disabled, and disabling it unsubscribes the three handlers.
 */
using System;
using CmnTools.Suice;
using BranoVex.Data;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupConfirmation;
using BranoVex.Interface.Views;
using TeenPatti.Interface;
using Teenpatti.Interface.Views;
using UnityEngine;

namespace BranoVex.Purchase {

    [Singleton]
    public class ControllerPopupPaymentGatway : GuiPopupController, IControllerPopupPaymentGateway
    {
        private UniWebView uniWebView;

        [Inject]
        public ControllerPopupPaymentGatway(IGuiService guiService) : base(guiService) {}

        private IGuiElement UniWebView {
            get { return View.GetElement(ElementsViewPopupPaymentGateway.UniWebView); }
        }

        private Interface.Element.IElementLabel Title {
            get {
                return View.GetElement<Interface.Element.IElementLabel>(ElementsViewPopupPaymentGateway.LabelTitle);
            }
        }

        protected override void SetupInterface()
        {
            base.SetupInterface();
            // Sets the title to the localized progress text; SetupUniWebView later reads this same
            // text for the loading spinner label.
            Title.SetGameDataText(GameDataKeyHelper.ToLocalizationText(GameDataKey.Purchase_ProgressTitle));
        }

        /// <summary>
        /// Creates a new game object named UniWeb on each call and adds the web view component to
        /// it, then applies toolbar, background and spinner settings before subscribing the
        /// handlers.
        /// </summary>
        private void SetupUniWebView()
        {
            var uniWebViewGameObject = new GameObject("UniWeb");
            uniWebView = uniWebViewGameObject.transform.gameObject.AddComponent<UniWebView>();

            if (uniWebView == null) {
                Debug.LogError("#boku UniWebView component is null!!!");
            }

            uniWebView.HideToolBar(true);
            uniWebView.SetTransparentBackground(true);
            uniWebView.SetShowSpinnerWhenLoading(true);
            uniWebView.SetSpinnerLabelText(Title.GetText());
            AddEventListeners();
        }

        private void RemoveEventListeners() {
            uniWebView.OnLoadComplete -= OnWebPageLoaded;
            uniWebView.OnWebViewShouldClose -= UniWebViewOnWebViewShouldClose;
            uniWebView.InsetsForScreenOreitation -= UniWebViewOnInsetsForScreenOreitation;
        }

        private void AddEventListeners() {
            uniWebView.OnLoadComplete           += OnWebPageLoaded;
            uniWebView.OnWebViewShouldClose     += UniWebViewOnWebViewShouldClose;
            uniWebView.InsetsForScreenOreitation+= UniWebViewOnInsetsForScreenOreitation;
        }

        /// <summary>
        /// Returns the same insets, 0, 50, 0, 50, whatever the orientation.
        /// </summary>
        private UniWebViewEdgeInsets UniWebViewOnInsetsForScreenOreitation(UniWebView webView,
            UniWebViewOrientation orientation) {

            return new UniWebViewEdgeInsets(0,50,0,50);
        }

        public void SetupPaymentGateway(string url) {
            // The web view must exist before its cache can be cleared or a URL loaded, so it is
            // created first.
            SetupUniWebView();
            uniWebView.CleanCache();
            uniWebView.url = url;
            uniWebView.Load();
        }

        /// <summary>
        /// Disables the popup, and the true return value answers the web view's close request.
        /// </summary>
        private bool UniWebViewOnWebViewShouldClose(UniWebView webView) {
            Debug.Log("#boku UniWebViewOn");
            Disable();
            return true;
        }

        /// <summary>
        /// Shows the page only after it has fully loaded. On failure the error message is placed in
        /// the localized Purchase_Error text of a generic popup.
        /// </summary>
        private void OnWebPageLoaded(UniWebView webview, bool success,string errormessage) {
            if (success) {
                webview.Show();
            } else {
                Debug.LogError("#boku error loading webpage: "+ errormessage);
                GuiService.ShowGenericPopup(new PopupCommonMessageData(
                    GameDataKeyHelper.ToLocalizationText(GameDataKey.Purchase_FailedTitle),
                    GameDataKeyHelper.ToLocalizationText(GameDataKey.Purchase_Error, errormessage),
                    GameDataKeyHelper.ToLocalizationText(GameDataKey.ButtonOk)), true);
            }
        }

        /// <summary>
        /// Unsubscribes from the web view that SetupPaymentGateway created, so it relies on that
        /// call having run first.
        /// </summary>
        protected override void OnDisabled()
        {
            base.OnDisabled();
            RemoveEventListeners();
        }

        public override Enum GetViewName()
        {
            return SceneNames.ViewPopupPaymentGateway;
        }
    }
}
