/*
 * Base for the IAP popup with separate chip and coin lists. Each new-product event is sorted into
 * a pending list and sets that list's flag. Each enable runs RefreshList, which for a flagged list
 * spawns items only for products not already shown, appends them and resets the scroll. Subclasses
 * supply the lists, scroll views and item spawning, and tint and cancel both close the popup.
 */
using System;
using System.Collections.Generic;

using BranoVex.Data;
using BranoVex.EventDispatcher;
using BranoVex.Interface.Element;
using BranoVex.InAppPurchase.Event;
using BranoVex.Interface.Views;
using BranoVex.Purchase;
using BranoVex.InAppPurchase;
using System.Linq;
using UnityEngine;

namespace BranoVex.Interface.Common.PopupIAP
{
    public abstract class ControllerCommonPopupIAP : GuiPopupController
    {
        protected ControllerCommonListBuyCoin listBuyCoin;
        protected IElementInputLabel inputCode;

        private bool hasNewCoinProduct = false;
        protected List<DataContainer<AppProduct>> listProductCoin = new List<DataContainer<AppProduct>>();

        protected ControllerCommonListBuyChip listBuyChip;
        private bool hasNewChipProduct = false;
        protected List<DataContainer<AppProduct>> listProductChip = new List<DataContainer<AppProduct>>();

        protected abstract IElementScroll ScrollBuyCoin { get; }
        protected abstract ControllerCommonListBuyCoin ListBuyCoin { get; }
        protected abstract IElementInputLabel InputCode { get; }

        protected abstract IElementScroll ScrollBuyChip { get; }
        protected abstract ControllerCommonListBuyChip ListBuyChip { get; }

        protected abstract ControllerCommonDynamicIAP SpawnItemIAP(DataContainer<AppProduct> product);
        public abstract void OpenChipsTab();
        public abstract void OpenCoinsTab();

        public ControllerCommonPopupIAP(IGuiService guiService) : base(guiService)
        {

        }

        protected override void OnEnabled()
        {
            RefreshList();
        }

        [EventListener]
        protected void OnReceivedNewIAProduct(EventNewAppProduct evt)
        {
            Debug.Log("New product id: " + evt.AppProduct.Data);
            // Only the CHIPS type goes to the chip list; every other product type lands in the
            // coin list.
            if (IsBuyChipIAP(evt.AppProduct.Data.Type))
            {
                hasNewChipProduct = true;
                listProductChip.Add(evt.AppProduct);
            }
            else
            {
                hasNewCoinProduct = true;
                listProductCoin.Add(evt.AppProduct);
            }
        }

        /// <summary>
        /// A list is only touched when its flag is set, and the flag is cleared afterwards. The
        /// product lists keep every product ever received, which is why the diff in
        /// UpdateIAPScrollList is needed.
        /// </summary>
        protected virtual void RefreshList()
        {
            if (hasNewChipProduct)
            {
                UpdateIAPScrollList(ListBuyChip, listProductChip);
                hasNewChipProduct = false;
            }
            if (hasNewCoinProduct)
            {
                UpdateIAPScrollList(ListBuyCoin, listProductCoin);
                hasNewCoinProduct = false;
            }
        }

        protected void UpdateIAPScrollList(ControllerCommonListIAP listController, List<DataContainer<AppProduct>> listProducts)
        {
            // Except yields distinct products from the pending list that the controller does not
            // already hold. With A, B and C pending and A already shown, only B and C are spawned.
            // An empty result still resets the scroll position.
            var diffListProducts = listProducts.Except(listController.GetAppProducts()).ToList();

            ControllerCommonDynamicIAP[] spawnedItems = new ControllerCommonDynamicIAP[diffListProducts.Count()];
            for (int i = 0; i < spawnedItems.Count(); i++)
            {
                spawnedItems[i] = this.SpawnItemIAP(diffListProducts[i]);
            }
            listController.AddItems(spawnedItems);
            listController.ResetScrollPosition();
        }

        private bool IsBuyChipIAP(ProductType productType)
        {
            var isChipIAP = productType == ProductType.CHIPS;
            return isChipIAP;
        }

        protected override void SetupInterface()
        {
        }

        protected override void RegisterClickHandler()
        {
            View.GetElement<IElementButton>(ElementsViewCommonPopupIAP.ElementButtonTint).Register(OnClickCancel);
            View.GetElement<IElementButton>(ElementsViewCommonPopupIAP.ElementButtonCancel).Register(OnClickCancel);
        }
    }
}
