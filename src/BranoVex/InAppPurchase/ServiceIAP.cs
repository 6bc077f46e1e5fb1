/*
 * Keeps the catalogue of purchasable products, keyed by product id. Each product sits inside a
 * DataContainer that outlives updates, so holders see changes. Purchase configuration packets add,
 * replace or drop products. Sale configuration and unlocked-sale packets attach sales to one
 * product or to every chips or premium-currency pack, with an update broadcast when a sale starts
 * and again when its time runs out. Lookup methods return a product by id, by active sale, or the
 * cheapest chips pack that meets a chip amount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CmnTools.Suice;
using BranoVex.EventDispatcher;
using BranoVex.Network.Packets;
using BranoVex.Purchase;
using BranoVex.InAppPurchase.Event;
using BranoVex.Util;
using BranoVex.Data;
using BranoVex.Util.TaskManager;
using BranoVex.Util.Extension;
using TeenPatti.Network.Packets;

namespace BranoVex.InAppPurchase {
    [Singleton]
    public class ServiceIAP : IServiceIAP
	{
		readonly IUnityTaskManager taskManager;
        readonly GlobalEventDispatcher eventDispatcher;
        readonly Dictionary<string, DataContainer<AppProduct>> appProducts = new Dictionary<string, DataContainer<AppProduct>>();

        [Inject]
		public ServiceIAP(GlobalEventDispatcher eventDispatcher, IUnityTaskManager taskManager){
			this.taskManager = taskManager;
            this.eventDispatcher = eventDispatcher;
        }

        [PacketListener]
        private void OnReceivedPurchaseConfig(SM_PURCHASES_CONFIGURATION evt)
		{
            var processedProductIds = new HashSet<string>();
            foreach(var purchaseConfig in evt.purchaseConfiguration)
			{
                DataContainer<AppProduct> iapData;
                // An existing container keeps its identity and gets a fresh AppProduct, which
                // carries no sale info; only new ids broadcast EventNewAppProduct. A product id
                // repeated in one packet ends up holding the later entry.
                if(appProducts.TryGetValue(purchaseConfig.productId, out iapData)){
                    iapData.Data = new AppProduct(purchaseConfig);
                }
                else{
                    appProducts[purchaseConfig.productId] = iapData = new DataContainer<AppProduct>(new AppProduct(purchaseConfig));
                    this.eventDispatcher.BroadcastEvent(new EventNewAppProduct(){ AppProduct = iapData });
                }
                processedProductIds.Add(purchaseConfig.productId);
  			}
            // Ids absent from this packet are dropped. The list is built first because the
            // dictionary is modified inside the loop, and Data is set to null so holders of the
            // container see the removal.
            var removedProductIds = appProducts.Keys.Except(processedProductIds).ToList();
            foreach(var removedProductId in removedProductIds){
                appProducts[removedProductId].Data = null;
                appProducts.Remove(removedProductId);
            }
		}        

        [PacketListener]
		private void OnSaleUnlocked(SM_UNLOCKED_SALE packet)
		{
            UnityEngine.Debug.Log("Sale unlocked from bonus code");
            SetupSale(packet.sale);
        }

		[PacketListener]
        private void OnReceivedSaleConfig(SM_SALES_CONFIGURATION packet) {
            foreach(var saleConfig in packet.sales){
                SetupSale(saleConfig);
            }
		}

        void SetupSale(SalePacketData saleConfig)
        {
            // Sale types other than these three are ignored.
            switch (saleConfig.saleType)
            {
                case Sales.SaleType.PRODUCT_ID:
                {                    
                    UpdateSaleInfoForProduct(saleConfig.productId, saleConfig);
                    break;
                }
                case Sales.SaleType.ALL_CHIPS_PACKS:
                {
                    this.appProducts.Values.ToList().ForEach(x=>UpdateSaleInfoForChips(x, saleConfig));
                    break;
                }      
                case Sales.SaleType.ALL_PREMIUM_PACKS:
                {
                    this.appProducts.Values.ToList().ForEach(x=>UpdateSaleInfoForPremiumCurrency(x, saleConfig));                    
                    break;
                }
            }
        }

        void UpdateSaleInfoForChips(DataContainer<AppProduct> item, SalePacketData saleConfig)
        {
            if (item.Data.Type == ProductType.CHIPS)
            {
                UpdateSaleInfoForProduct(item.Data.ProductId, saleConfig);
            }
        }

        void UpdateSaleInfoForPremiumCurrency(DataContainer<AppProduct> item, SalePacketData saleConfig)
        {
            if (item.Data.Type == ProductType.PREMIUM_CURRENCY)
            {
                UpdateSaleInfoForProduct(item.Data.ProductId, saleConfig);
            }
        }

        void UpdateSaleInfoForProduct(string productId, SalePacketData saleConfig)
        {
            DataContainer<AppProduct> item;
            if(appProducts.TryGetValue(productId, out item))
            {
                // A product already on an active sale keeps that sale; a second sale is accepted
                // only after the first expires. Unknown product ids are ignored.
                if(!item.Data.IsOnSale)
                {
                    item.Data.SetSaleInfo(saleConfig);
                    item.BroadcastOnUpdatedEvent();
                    // Broadcasts again when the sale ends, so listeners re-read the product and
                    // find IsOnSale false.
                    this.taskManager.AddTask(item.BroadcastOnUpdatedEvent, saleConfig.timeToEndInSeconds.ConvertSecondsToMs());
                }
            }
        }

        public DataContainer<AppProduct> GetAppProduct(string productId){
            DataContainer<AppProduct> appProduct;
            // Returns null for an unknown id.
            appProducts.TryGetValue(productId, out appProduct);
            return appProduct;
        }

        public DataContainer<AppProduct> GetAppProdctOnSale(long saleId){
            // Returns null when no product is currently on a sale with that id.
            return appProducts.Values.FirstOrDefault(iap => iap.Data.IsOnSale && iap.Data.SaleId == saleId);
        }

        public AppProduct GetLowestChipsProduct(float minChips)
        {
            float lowestPrice = 0;
            // The fallback when nothing qualifies is the container the dictionary enumerates last;
            // Last throws InvalidOperationException when there are no products.
            AppProduct lowestChipsProduct = appProducts.Values.Last().Data;
            appProducts.Values.ToList().ForEach(p => 
            {
                if(p.Data.Type == ProductType.CHIPS)
                {
                    if(p.Data.ItemTypeCount * p.Data.BaseBonusPrecentage * p.Data.SaleBonusPrecentage >= minChips)
                    {                       
                        // A lowestPrice of 0 means no match yet, and ties go to the later product.
                        // Example: for minChips 5000, a pack of 4000 with multiplier 1.5 gives
                        // 6000 chips and qualifies, while a pack of 3000 with multiplier 1.5 gives
                        // 4500 and does not.
                        if(lowestPrice == 0 || p.Data.Price <= lowestPrice)
                        {
                            lowestChipsProduct = p.Data;
                            lowestPrice = p.Data.Price;
                        }
                    }
                }
            });
            return lowestChipsProduct;
        }
    }
}
