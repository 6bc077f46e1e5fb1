/*
 * Runs the gift shop popup: it sorts the gift templates it is given into per-category lists, fills
 * the scroll area with pooled item controllers for the active tab, and sends a buy request for the
 * chosen gift to one seat, to the player's own seat or to every tracked seat. SetupGiftData and
 * SetMyPlayerData must both have run before the popup is enabled, because OnUpdate reads both the
 * gift lists and the player's level. The seat list changes through AddActivePlayer, RemovePlayer
 * and RemoveAllPlayers. Player info packets refresh the profile that the level lock and the
 * balance check read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CmnTools.Suice;
using BranoVex.Data;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupConfirmation;
using BranoVex.Interface.Common.PopupProfile;
using BranoVex.Interface.Element;
using BranoVex.Interface.Views;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Player;
using TeenPatti.Gift;
using TeenPatti.GameTable.Interface;
using TeenPatti.Interface;
using TeenPatti.IAP;
using TeenPatti.Network;
using TeenPatti.Network.Packets;
using TeenPatti.Store;
using Teenpatti.Interface.Views;
using UnityEngine;

namespace TeenPatti.Gift
{
	[Singleton]
	public class ControllerGiftShop : GuiPopupController, IControllerGiftShop
	{
		private readonly IPoolManagerGiftItem poolManagerGiftItem;
		private readonly IPlayerService playerService;
		private readonly Connection connection;

		/// <summary>
		/// Category whose list OnUpdate shows; the tab handlers set it before they rebuild the
		/// list.
		/// </summary>
		private GiftCategory activeTab;

		/// <summary>
		/// Item controllers now in the scroll area, one per gift of the active tab; selection and
		/// purchase both read from this list.
		/// </summary>
		private List<IControllerGiftItem> visibleGifts;
		/// <summary>
		/// Gift templates grouped by category and sorted by display order; featured gifts sit both
		/// in their own category and in RESERVED_1.
		/// </summary>
		private Dictionary<GiftCategory, List<IGiftData>> allGifts;
		/// <summary>
		/// Seat that the "gift to player" button targets, set through SetPlayerData.
		/// </summary>
		private byte currentSeatId;

		private IProfileInfoData myPlayerProfileData;
		private bool IsMyPlayerProfile;
		/// <summary>
		/// Seats that "gift to table" sends to, kept free of duplicates by AddActivePlayer.
		/// </summary>
		private List<byte> allSeats;

		[Inject]
		public ControllerGiftShop(IPoolManagerGiftItem poolManagerGiftItem, IGuiService guiService, Connection connection, IPlayerService playerService) : base(guiService)
		{
			this.poolManagerGiftItem = poolManagerGiftItem;

			this.connection = connection;
			this.playerService = playerService;
		}

		private IElementTabButton TabButton
		{
			get { return View.GetElement<IElementTabButton>(ElementsViewGiftsShop.ElementTabs); }
		}

		private IElementButton DrinkButton
		{
			get { return View.GetElement<IElementButton>(ElementsViewGiftsShop.ElementHeaderButton0); }
		}

		private IElementButton FoodButton
		{
			get { return View.GetElement<IElementButton>(ElementsViewGiftsShop.ElementHeaderButton1); }
		}
		private IElementButton FunButton
		{
			get { return View.GetElement<IElementButton>(ElementsViewGiftsShop.ElementHeaderButton2); }
		}
		private IElementButton FeaturedButton
		{
			get { return View.GetElement<IElementButton>(ElementsViewGiftsShop.ElementHeaderButton3); }
		}
		
		private IGuiElement ScrollContent
		{
			get { return View.GetElement(ElementsViewGiftsShop.ScrollContent); }
		}
		
		private IElementScroll ScrollView
		{
			get { return View.GetElement<IElementScroll>(ElementsViewGiftsShop.ElementScrollPanel); }
		}

		private IElementButton CloseButton
		{
			get { return View.GetElement<IElementButton>(ElementsViewGiftsShop.ButtonClose); }
		}

		private IElementButton GiftToPlayerButton
		{
			get
			{
				return View.GetElement<IElementButton>(ElementsViewGiftsShop.ButtonGiftToPlayer);
			}
		}

		private IElementButton GiftToTableButton
		{
			get
			{
				return View.GetElement<IElementButton>(ElementsViewGiftsShop.ButtonGiftToTable);
			}
		}

		private IElementButton BuyForMyself
        {
            get
            {
				return View.GetElement<IElementButton>(ElementsViewGiftsShop.ButtonBuyForMyself);
            }
		}

		public override void Initialize()
		{
			base.Initialize();
			this.allSeats = new List<byte>();
		}
		/// <summary>
		/// Earlier item controllers are disabled rather than destroyed here; OnUpdate destroys them
		/// on the next rebuild. The four tab categories are always created, so a tab with no gifts
		/// gets an empty list instead of a missing key. A category outside those four gets its own
		/// list but no tab shows it. Each list is then sorted by GetDisplayOrder; for example,
		/// orders 3, 1, 2 come out as 1, 2, 3.
		/// </summary>
		public void SetupGiftData(IGiftData[] gifts)
		{
			if (this.visibleGifts != null)
			{
				this.visibleGifts.ForEach(gift => gift.Disable());
			}
			else
			{
				this.visibleGifts = new List<IControllerGiftItem>();
			}
			this.allGifts = new Dictionary<GiftCategory, List<IGiftData>>();
			this.allGifts[GiftCategory.RESERVED_1] = new List<IGiftData>();
			this.allGifts[GiftCategory.FOOD] = new List<IGiftData>();
			this.allGifts[GiftCategory.DRINK] = new List<IGiftData>();
			this.allGifts[GiftCategory.MISC] = new List<IGiftData>();
			foreach (var gift in gifts)
			{
				if (!this.allGifts.ContainsKey(gift.GetGiftCategory()))
				this.allGifts[gift.GetGiftCategory()] = new List<IGiftData>();
				this.allGifts[gift.GetGiftCategory()].Add(gift);
				// A featured gift is added a second time to RESERVED_1, which the Featured tab
				// displays.
				if (gift.IsFeatured)
				this.allGifts[GiftCategory.RESERVED_1].Add(gift);
			}
			this.allGifts.Keys.ToList().ForEach(key => {           
				this.allGifts[key] = this.allGifts[key].OrderBy(gift => gift.GetDisplayOrder()).ToList();
			});
		}

        protected override void OnEnabled()
		{
			base.OnEnabled();
			OnUpdate();
		}

		protected override void OnDisabled()
		{
			base.OnDisabled();
			// Frees assets nothing references any more, such as images held by the item views that
			// were just hidden.
			Resources.UnloadUnusedAssets();
		}

		protected override void OnDestroyed()
		{
			base.OnDestroyed();
			Resources.UnloadUnusedAssets();
		}

		protected override void SetupInterface()
		{
			base.SetupInterface();
			
			// Each tab handler sets activeTab, highlights its button and rebuilds the item list.
			// Drink is chosen as the default just below.
			TabButton.RegisterTab(DrinkButton, OnSelectDrinkTab, false);
			TabButton.RegisterTab(FoodButton, OnSelectFoodTab, false);
			TabButton.RegisterTab(FunButton, OnSelectFunTab, false);
			TabButton.RegisterTab(FeaturedButton, OnSelectFeaturedTab, false);
			CloseButton.Register(OnCloseButton, false);
			GiftToPlayerButton.Register(OnGiftToPlayer, false);
			GiftToTableButton.Register(OnGiftToTable, false);
			BuyForMyself.Register(OnBuyGiftForSelf, false);
			activeTab = GiftCategory.DRINK;
			TabButton.SelectTab(DrinkButton);
		}

        /// <summary>
        /// Buys only for the local player's own seat index, taken from the player service.
        /// </summary>
        private void OnBuyGiftForSelf(IGuiElement obj)
        {
			this.BuyGift(new byte[] { (byte)playerService.MyPlayerSeatIndex });
		}

        private void OnSelectFeaturedTab(IGuiElement obj)
        {
            activeTab = GiftCategory.RESERVED_1;
			TabButton.SelectTab(FeaturedButton);
			OnUpdate();
        }

        private void OnSelectFunTab(IGuiElement obj)
        {
            activeTab = GiftCategory.MISC;
			TabButton.SelectTab(FunButton);
			OnUpdate();
        }

        private void OnSelectFoodTab(IGuiElement obj)
        {
            activeTab = GiftCategory.FOOD;
			TabButton.SelectTab(FoodButton);
			OnUpdate();
		}

        private void OnSelectDrinkTab(IGuiElement el)
		{
            activeTab = GiftCategory.DRINK;
			TabButton.SelectTab(DrinkButton);
			OnUpdate();
		}
		public override void OnBack()
		{
			base.OnBack();
			Disable();
		}

		private void OnCloseButton(IGuiElement el)
		{
			Disable();
		}

		private void OnGiftToTable(IGuiElement el)
        {
			this.BuyGift(this.allSeats.ToArray());
        }

		private void OnGiftToPlayer(IGuiElement el)
        {
			this.BuyGift(new byte[] { currentSeatId });
        }

		/// <summary>
		/// With no gift selected, an OK-only message popup appears and its callback opens the shop
		/// again. Otherwise the request is sent only when there is at least one seat and the player
		/// can afford the price times the number of seats. An empty table seat list therefore does
		/// nothing. A failed balance check shows the currency popup and leaves the shop open. The
		/// shop closes only after the packet is sent.
		/// </summary>
		private void BuyGift(byte[] seats)
        {
			var gift = this.GetSelectedGift();
			if(gift == null)
            {
				Action showErrorCallback = () =>
				{
					GuiService.OpenPopup<ControllerGiftShop>(null, false, false);
				};

				var tryAgainButton = GameDataKeyHelper.ToLocalizationText(GameDataKey.ButtonOk);
				var title = GameDataKeyHelper.ToLocalizationText(GameDataKey.ViewGiftShop_SelectGift_Empty_Title);
				var message = GameDataKeyHelper.ToLocalizationText(GameDataKey.ViewGiftShop_SelectGift_Empty_Message);

				GuiService.ShowGenericPopup(new PopupCommonMessageData(title, message, tryAgainButton, true), true, null, showErrorCallback);
				return;
            }
			if (seats != null && seats.Count() > 0 && this.HasBalanceForBuyingGift(gift, seats.Count()))
			{
				Debug.Log("Trying to buy: " + gift);
				this.connection.SendPacket(new CM_BUY_GIFT
				{
					giftId = gift.GetGiftId(),
					targetSeats = seats.ToArray()
				});
				Disable();
			}
		}

		/// <summary>
		/// Rebuilds the scroll content from scratch. Every old controller is destroyed, then one
		/// pooled controller is created per gift of the active tab, and the scroll resets to its
		/// start.
		/// </summary>
		private void OnUpdate()
		{
			this.visibleGifts.ForEach(giftController => giftController.Destroy());
			this.visibleGifts.Clear();
			foreach (var gift in this.allGifts[activeTab])
			{
				var controller = poolManagerGiftItem.GetControllerGiftItem(ScrollContent);
				Debug.Log("Adding gift: " + gift);
				// A gift is locked only when its required level is above the player's level. With
				// required level 5, a level 4 player sees it locked and a level 5 player does not.
				gift.IsLocked = gift.GetRequiredLevel() > myPlayerProfileData.Level;
				controller.SetGift(gift);
				// Registers the handler that clears other selections, so only the most recently
				// picked item stays selected.
				controller.OnSelectedCallback(OnSelectionUpdated);
				controller.View.SetActive(true);
				this.visibleGifts.Add(controller);
			}
			this.ScrollView.ResetPosition();
		}
		public void SetMyPlayerData(IProfileInfoData profileData)
		{
			myPlayerProfileData = profileData;
		}

		/// <summary>
		/// Adding a seat that is already listed is ignored, so one seat never receives the same
		/// gift twice.
		/// </summary>
		public void AddActivePlayer(byte seatId)
		{
			if (!this.allSeats.Contains(seatId))
			{
				Debug.Log("#gift shop adding active seat: " + seatId);
				this.allSeats.Add(seatId);
			}
		}

		public void RemovePlayer(byte seatId)
		{
			if (this.allSeats.Contains(seatId))
			{
				Debug.Log("#gift shop removing active seat: " + seatId);
				this.allSeats.Remove(seatId);
			}
		}

		public void RemoveAllPlayers()
		{
			Debug.Log("#gift shop removing all active players");
			this.allSeats.Clear();
		}

		class ExceptionUnExpectedGiftCategory : Exception
		{

		}

		/// <summary>
		/// Deselects every shown item except the one just picked.
		/// </summary>
		private void OnSelectionUpdated(IControllerGiftItem selectedGift)
		{
			this.visibleGifts.ForEach(controller => { if (!controller.Equals(selectedGift) && controller.IsSelected) { controller.IsSelected = false; } });
		}
		public void SetPlayerData(byte seatId, bool isMyPlayerProfile)
		{
			currentSeatId = seatId;
			IsMyPlayerProfile = isMyPlayerProfile;
		}
		
		/// <summary>
		/// Returns the first selected item, or null when none is selected; BuyGift treats null as
		/// "no gift chosen".
		/// </summary>
		private IControllerGiftItem GetSelectedGift()
		{
			return this.visibleGifts.Find(controller => controller.IsSelected);
		}
		
		public override Enum GetViewName()
		{
			return SceneNames.ViewGiftsShop;
		}

		/// <summary>
		/// Compares the total cost, price times seat count, with the matching balance. For example,
		/// a 100-chip gift for 3 seats needs at least 300 chips. Any price type other than CHIPS or
		/// GOLD fails the check and shows the insufficient-balance popup.
		/// </summary>
		private bool HasBalanceForBuyingGift(IControllerGiftItem gift, int count)
		{
			if ((gift.GiftPriceType == CostType.CHIPS && gift.GiftPrice * count <= myPlayerProfileData.Chips) ||
				(gift.GiftPriceType == CostType.GOLD && gift.GiftPrice * count <= myPlayerProfileData.Gold))
			{
				return true;
			}
			else
			{
				this.ShowNotEnoughCurrency(gift.GiftPriceType);
				return false;
			}
		}

		/// <summary>
		/// Confirming opens the in-app purchase popup on the chips or coins tab that matches the
		/// missing currency; other cost types open it without choosing a tab.
		/// </summary>
		public void ShowNotEnoughCurrency(CostType costType)
		{
			var notEnoughCurrencyData = new PopupCommonConfirmationData(
				GameDataKeyHelper.ToLocalizationText(GameDataKey.InsufficientBalance_Title, costType.ToString()),
					GameDataKeyHelper.ToLocalizationText(GameDataKey.InsufficientBalance_GenericMessage, costType.ToString()),
					GameDataKeyHelper.ToLocalizationText(GameDataKey.InsufficientBalance_Confirm, costType.ToString()),
					GameDataKeyHelper.ToLocalizationText(GameDataKey.ButtonCancel));
			GuiService.ShowConfirmationPopup(notEnoughCurrencyData, () =>
			{
				GuiService.OpenPopup<ControllerPopupIAP>((controller) =>
				{
					switch (costType)
					{
						case CostType.CHIPS:
							controller.OpenChipsTab();
							break;
						case CostType.GOLD:
							controller.OpenCoinsTab();
							break;
						default: break;
					}
				}, true, false);
			}, true, null, null);
		}

        /// <summary>
        /// Rebuilds the stored profile from each player info packet, deriving level, level name and
        /// progress from experience. The level lock and the balance check therefore use current
        /// values.
        /// </summary>
        [PacketListener]
		private void UpdateGiftShopData(SM_PLAYER_INFO packet)
		{
			IPlayerLevel level = this.playerService.GetLevel(packet.info.exp);
			this.SetMyPlayerData(new ProfileInfoData(packet.info.userName, level.Level, packet.gold, packet.info.chips, level.Name, packet.info.uniqueId, packet.info.isVip,level.Progress));
		}
	}
}
