/*
 * Drives a sale popup that shows either one discounted product or an all-packs sale, and handles
 * its buy button. SetupSaleData stores the sale packet and looks up its product from the IAP
 * service, then OnUpdate draws one of two layouts chosen by IsAllPackSale. Buying either opens the
 * IAP popup on the matching tab or starts a store purchase. When the countdown finishes, OnSaleEnd
 * clears both stored fields and closes the popup.
 */
using System;
using System.Collections.Generic;
using CmnTools.Suice;
using BranoVex.Data;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupSale;
using BranoVex.Interface.Element;
using BranoVex.InAppPurchase;
using BranoVex.Purchase;
using BranoVex.Util.Extension;
using TeenPatti.Network.Packets;
using TeenPattiStars.Interface.Views;

namespace TeenPatti.PopupSale
{
	[Singleton]
	public class ControllerPopupSale : ControllerCommonPopupSale, IControllerPopupSale
	{
		private readonly IServiceIAP serviceIAP;
		private readonly IMobilePurchaseService mobilePurchase;
		/// <summary>
		/// Null before SetupSaleData is called and after the timer ends, which makes IsAllPackSale
		/// return false.
		/// </summary>
		private SalePacketData currentSaleData;
		private DataContainer<AppProduct> currentSaleProduct;

		[Inject]
		public ControllerPopupSale(IGuiService guiService, IServiceIAP serviceIap, IMobilePurchaseService mobilePurchase) : base(guiService)
		{
			serviceIAP = serviceIap;
			this.mobilePurchase = mobilePurchase;
		}

		private IElementLabelTimer Timer
		{
			get { return View.GetElement<IElementLabelTimer>(ElementsViewPopupSale.ElementTimer); }
		}

		private IElementLabel SaleMod
		{
			get { return View.GetElement<IElementLabel>(ElementsViewPopupSale.LabelSaleMod); }
		}

		private IElementLabel SaleType
		{
			get { return View.GetElement<IElementLabel>(ElementsViewPopupSale.LabelSaleType); }
		}

		private IElementLabel OldSaleValue
		{
			get { return View.GetElement<IElementLabel>(ElementsViewPopupSale.OldValue); }
		}

		private IElementLabel NewSaleValue
		{
			get { return View.GetElement<IElementLabel>(ElementsViewPopupSale.NewValue); }
		}

		private IElementLabel Price
		{
			get { return View.GetElement<IElementLabel>(ElementsViewPopupSale.ElementPrice); }
		}

		private IElementButton BuyButton
		{
			get { return View.GetElement<IElementButton>(ElementsViewPopupSale.ButtonBuy); }
		}

		private IElementSprite OldChipsIcon
		{
			get { return View.GetElement<IElementSprite>(ElementsViewPopupSale.OldChipsIcon); }
		}

		private IElementSprite OldCoinsIcon
		{
			get { return View.GetElement<IElementSprite>(ElementsViewPopupSale.OldCoinsIcon); }
		}

		private IElementSprite NewChipsIcon
		{
			get { return View.GetElement<IElementSprite>(ElementsViewPopupSale.NewChipsIcon); }
		}

		private IElementSprite NewCoinsIcon
		{
			get { return View.GetElement<IElementSprite>(ElementsViewPopupSale.NewCoinsIcon); }
		}

		private IGuiElement GroupAllPack
		{
			get { return View.GetElement(ElementsViewPopupSale.GroupAllPacks); }
		}

		protected override void RegisterClickHandler()
		{
			base.RegisterClickHandler();
			BuyButton.Register(BuyIAP);
		}

		/// <summary>
		/// All-pack sales have no single product, so they open the IAP popup on the chips tab for
		/// ALL_CHIPS_PACKS and on the coins tab otherwise. Other sales buy the stored product id
		/// with an empty extra-data dictionary and close this popup right after requesting the
		/// purchase.
		/// </summary>
		private void BuyIAP(IGuiElement obj)
		{
			if (IsAllPackSale())
			{
				GuiService.OpenPopup<IAP.ControllerPopupIAP>(controller =>
				{
					if (currentSaleData.saleType == BranoVex.Sales.SaleType.ALL_CHIPS_PACKS) controller.OpenChipsTab();
					else controller.OpenCoinsTab();
				}, true, false);
			}
			else
			{
				UnityEngine.Debug.Log("purchasing IAP: " + currentSaleProduct);
				mobilePurchase.PurchaseProduct(currentSaleProduct.Data.ProductId, new Dictionary<string, string>());
				GuiService.ClosePopup<ControllerPopupSale>();
			}
			
		}
		
		public override Enum GetViewName()
		{
			return TeenPatti.Interface.SceneNames.ViewPopupSale;
		}
		
		protected override Enum EnumTint() 
		{
			return ElementsViewPopupSale.BackgroundTint;
		}
		
		protected override Enum EnumCancel()
		{
			return ElementsViewPopupSale.CloseButton;
		}
	
		public void SetupSaleData(SalePacketData sale)
		{
			currentSaleData = sale;
			currentSaleProduct = serviceIAP.GetAppProduct(currentSaleData.productId);
			OnUpdate();
		}

		/// <summary>
		/// All-pack sales take priority over product data. A sale that is not all-pack and has no
		/// product found redraws nothing, so the view keeps its earlier content.
		/// </summary>
		private void OnUpdate()
		{
			if (IsAllPackSale())
			{
				SetupUI(true);
				UpdateSaleForAllPacks();
			}
			else if (currentSaleProduct != null)
			{
				SetupUI(false);
				UpdateSaleType(currentSaleProduct.Data.Type);
				UpdateSaleBonus(currentSaleProduct.Data.SaleBonusPrecentage);
				UpdateChipsValue(currentSaleProduct);
				UpdateSalePrice(currentSaleProduct.Data.DisplayPrice);
				UpdateTimer(currentSaleProduct);
			}
		}
		
		/// <summary>
		/// True hides the price, the value labels and the currency icons, and shows the all-packs
		/// group. False does the reverse, and UpdateSaleType then picks which icon pair stays
		/// visible.
		/// </summary>
		private void SetupUI (bool allPacksSale)
		{
			Price.SetActive(!allPacksSale);
			OldChipsIcon.SetActive(!allPacksSale);
			OldCoinsIcon.SetActive(!allPacksSale);
			NewChipsIcon.SetActive(!allPacksSale);
			NewCoinsIcon.SetActive(!allPacksSale);
			OldSaleValue.SetActive(!allPacksSale);
			NewSaleValue.SetActive(!allPacksSale);
			GroupAllPack.SetActive(allPacksSale);
		}

		private void UpdateSaleForAllPacks ()
		{
			SaleType.SetText(currentSaleData.saleType == BranoVex.Sales.SaleType.ALL_CHIPS_PACKS ? "CHIPS" : "COINS");
			UpdateSaleBonus(currentSaleData.bonusMod);
			// The all-pack timer uses the product that the IAP service reports as on sale for this
			// sale id, not currentSaleProduct.
			UpdateTimer(serviceIAP.GetAppProdctOnSale(currentSaleData.saleId));
		}

		private void UpdateTimer(DataContainer<AppProduct> currentSale)
		{
			// Removing the handler before adding it keeps a single OnSaleEnd subscription when the
			// popup is set up several times.
			Timer.OnTimerFinish -= OnSaleEnd;
			Timer.OnTimerFinish += OnSaleEnd;
			
			// TimeSpan.Days counts whole days, so the day field appears only when at least 24
			// hours are left. With 30 hours left, Days is 1 and the "d " format is used. With 20
			// hours left, Days is 0 and the timer shows hours:minutes:seconds. An end time already
			// past gives zero or a negative value and the same short format.
			if (currentSale.Data.EndSaleTime.Subtract(DateTime.Now).Days > 0)
			{
				Timer.StartTimer(currentSale.Data.EndSaleTime, EnumTimeSpan.SECONDS | EnumTimeSpan.MINUTES | EnumTimeSpan.HOURS | EnumTimeSpan.DAYS, "d ", ":", ":", string.Empty);
			}
			else
			{
				Timer.StartTimer(currentSale.Data.EndSaleTime, EnumTimeSpan.SECONDS | EnumTimeSpan.MINUTES | EnumTimeSpan.HOURS, ":", ":", string.Empty);
			}
		}

		private void OnSaleEnd()
		{
			currentSaleData = null;
			currentSaleProduct = null;
			GuiService.ClosePopup<ControllerPopupSale>();
		}

		private void UpdateSalePrice(string price)
		{
			Price.SetText(price);
		}

		private void UpdateChipsValue(DataContainer<AppProduct> currentSale)
		{
			// Worked example: ItemTypeCount 1000 and BaseBonusPrecentage 1.5 give 1500, and a
			// SaleBonusPrecentage of 2 then gives 3000. The long casts drop any fractional part
			// before Indian comma grouping.
			float oldSaleChips = currentSale.Data.ItemTypeCount * currentSale.Data.BaseBonusPrecentage;
			float newSaleChips = currentSale.Data.SaleBonusPrecentage * oldSaleChips;
			OldSaleValue.SetText(ExtLong.IndianCommaFormat((long) oldSaleChips));
			NewSaleValue.SetText(ExtLong.IndianCommaFormat((long) newSaleChips));
		}
		
		private void UpdateSaleBonus(float saleBonusPrecentage)
		{
			SaleMod.SetText(saleBonusPrecentage + "X");
		}

		private void UpdateSaleType(ProductType saleType)
		{
			// Only CHIPS and PREMIUM_CURRENCY show an icon pair. Any other type hides all four
			// icons but is still labelled COINS.
			OldChipsIcon.SetActive(saleType == ProductType.CHIPS ? true : false);
			OldCoinsIcon.SetActive(saleType == ProductType.PREMIUM_CURRENCY ? true : false);
			NewChipsIcon.SetActive(saleType == ProductType.CHIPS ? true : false);
			NewCoinsIcon.SetActive(saleType == ProductType.PREMIUM_CURRENCY ? true : false);
			SaleType.SetText(saleType == ProductType.CHIPS ? "CHIPS" : "COINS");
			
			GroupAllPack.SetActive(false);
		}
		
		private bool IsAllPackSale ()
		{
			return currentSaleData != null &&
			       (currentSaleData.saleType == BranoVex.Sales.SaleType.ALL_CHIPS_PACKS ||
			        currentSaleData.saleType == BranoVex.Sales.SaleType.ALL_PREMIUM_PACKS);
		}
	}
}
