/*
 * Wraps one purchase configuration entry and derives display and pricing values from it,
 * optionally combined with a sale. Most properties read straight from the configuration. Price and
 * the formatted chip amount apply the default multiplier. SetSaleInfo attaches a sale whose end
 * time is fixed at the moment of the call. Sale-dependent values check IsOnSale, so they fall back
 * to neutral values once the sale has expired.
 */
using System;
using BranoVex.Purchase;
using TeenPatti.Network.Packets;
using BranoVex.Localization;
using BranoVex.Util.Extension;
using BranoVex.Data;

namespace BranoVex.InAppPurchase
{
	public class AppProduct {
        private readonly IPurchaseConfigPacketData productInfo;
        
        public AppProduct(IPurchaseConfigPacketData productInfo){
            this.productInfo = productInfo;
        }

        public string ChipsSpriteName
        {
            get
            {
                return "chip_stack_1";
            }
        }

        public string ProductId
        {
            get
            {
                return productInfo.ProductId;
            }
        }

        public string Name
        {
            get
            {
                return productInfo.Name;
            }
        }

        public int ItemTypeCount
        {
            get
            {
                return productInfo.Count;
            }
        }

        public ProductType Type
        {
            get
            {
                return productInfo.ProductType;
            }
        }

        public float BaseBonusPrecentage
        {
            get
            {
                return productInfo.DefaultMultiplier;
            }
        }

        public bool IsVIP
        {
            get
            {
                return productInfo.IsVIPBadge;
            }
        }

        public bool IsBestDeal
        {
            get
            {
                return productInfo.IsBestSeller;
            }
        }

        public byte DisplayOrer
        {
            get
            {
                return productInfo.DisplayOrder;
            }
        }

        /// <summary>
        /// Both are set only by SetSaleInfo; saleInfo stays null until then.
        /// </summary>
        private SalePacketData saleInfo;
        private DateTime endSaleTime;
        
        public bool IsOnSale
        {
            get
            {
                // Compared against local DateTime.Now on every read, so the value turns false by
                // itself once the end time passes.
                return this.saleInfo != null && this.endSaleTime > DateTime.Now;
            }
        }

        public long SaleId 
        {
            get{
                if(IsOnSale)
                {
                    return this.saleInfo.saleId;
                }
                return 0;
            }
        }

        public SalePacketData SaleInfo
        {
            get{ return this.saleInfo; }
        }

        public float Price
        {
            get
            {
                // Example: a configured price of 2 with multiplier 1.5 gives 3.
                return productInfo.Price * productInfo.DefaultMultiplier;
            }
        }

        public string DisplayPrice
        {
            get
            {
                return productInfo.DisplayPrice;
            }
        }

        public string FormatedName
        {
            get
            {            
                // Example: count 1000, multiplier 1.5 and an active sale with bonusMod 2 give 3000
                // chips; any fraction is truncated by the cast to long.
                float chips = productInfo.Count * productInfo.DefaultMultiplier;
                if(IsOnSale) {                        
                    chips *= SaleBonusPrecentage;
                }
                return ((long)chips).Balancify();
            }
        }

        public string DisplayName
        {
            get
            {
                return productInfo.Name + " " + FormatedName;
            }
        }

        public DateTime EndSaleTime
        {
            get
            {
                // Returns the current time when no sale is active, so a countdown to it is zero.
                return IsOnSale ? endSaleTime : DateTime.Now;
            }
        }

        public float SaleBonusPrecentage
        {
            get
            {
                // 1 is the neutral multiplier when no sale is active.
                return IsOnSale ? this.saleInfo.bonusMod : 1;
            }
        }

        internal void SetSaleInfo(SalePacketData saleInfo)
        {
            this.saleInfo = saleInfo;
            // Timing starts at this call: timeToEndInSeconds 3600 makes the sale end one hour
            // later.
            this.endSaleTime = DateTime.Now.AddSeconds(saleInfo.timeToEndInSeconds);
        }

        public override string ToString ()
        {
            return "[" + this.ProductId + 
                "|" + this.Name + 
                "|" + this.Type +
                "|" + this.DisplayPrice +
                "|Sale:" + this.SaleBonusPrecentage +
                "]";
        }
	}
}
