/*
 * Drives one gift tile in a pooled gift list. SetGift fills the tile from gift data: price,
 * currency icon, sprite, lock state and the locked-reason text with the required level, and clears
 * any selection. A click on an unlocked tile shows the selection mark and calls every callback
 * added through OnSelectedCallback; locked tiles ignore clicks. Selection can only be turned on by
 * a click, and code can only clear it through IsSelected. Each element property looks its element
 * up in the view on every access.
 */
using System;
using BranoVex.Data;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Interface.Views;
using Teenpatti.Interface.Views;
using TeenPatti.Store;

namespace TeenPatti.Gift
{
	public class ControllerGiftItem : GuiPoolItemController, IControllerGiftItem, IGuiPoolItemController, IGuiViewController
	{
		private IGuiService guiService;

		private IGuiView guiView;

		private Action<IControllerGiftItem> OnSelect;

		private IGiftData giftData;

		private int Id;

		private long giftPrice;

		private CostType giftPriceType;

		private BranoVex.Localization.LocalizationText giftLockedReason;

		private IElementButton GiftButton => View.GetElement<IElementButton>(ElementsGiftItem.ElementGiftIconButton);

		private IElementSprite GiftSelected => View.GetElement<IElementSprite>(ElementsGiftItem.ElementGiftSelected);

		private IElementLabel PriceLabel => View.GetElement<IElementLabel>(ElementsGiftItem.ElementGiftCostLabel);

		private IElementSprite CoinsIcon => View.GetElement<IElementSprite>(ElementsGiftItem.ElementCoinIcon);

		private IElementSprite ChipsIcon => View.GetElement<IElementSprite>(ElementsGiftItem.ElementChipsIcon);

		private IElementSprite LockedIcon => View.GetElement<IElementSprite>(ElementsGiftItem.ElementLockIcon);

		private IElementTexture GiftIcon => View.GetElement<IElementTexture>(ElementsGiftItem.ElementGiftIcon);

		private IElementLabel GiftLockedReson => View.GetElement<IElementLabel>(ElementsGiftItem.ElementGiftLockedLabel);

		public int GetGiftId()
		{
			return giftData.GetId();
		}

		public bool IsSelected
		{
			get
			{
				return GiftSelected.IsActive;
			}
			set
			{
				if (value)
				{
					// Setting true throws; only a false value is accepted, and it hides the
					// selection mark.
					throw new Exception("Cannot enable a GiftItem through API call, should be enabled on through a button click.");
				}
				GiftSelected.SetActive(isVisible: false);
			}
		}

		public long GiftPrice
		{
			get
			{
				return giftPrice;
			}
			set
			{
				giftPrice = value;
				PriceLabel.SetText(value);
			}
		}

		public bool GiftLocked
		{
			get
			{
				return LockedIcon.IsActive;
			}
			set
			{
				// Locking shows the lock icon and reason and hides the price; unlocking does the
				// reverse.
				LockedIcon.SetActive(value);
				GiftLockedReson.SetActive(value);
				PriceLabel.SetActive(!value);
			}
		}

		public void SetGiftSprite(string spriteName)
		{
			GiftIcon.SetTexture(spriteName);
		}

		public CostType GiftPriceType
		{
			get
			{
				return giftPriceType;
			}
			set
			{
				giftPriceType = value;
				// Only one currency icon is shown, and neither for a cost type other than CHIPS or
				// GOLD.
				ChipsIcon.SetActive(giftPriceType == CostType.CHIPS);
				CoinsIcon.SetActive(giftPriceType == CostType.GOLD);
			}
		}

		public ControllerGiftItem(IGuiView guiView, IGuiService guiService)
			: base(guiService, guiView)
		{
			this.guiView = guiView;
			this.guiService = guiService;
		}

		public void SetGift(IGiftData gift)
		{
			giftData = gift;
			GiftPrice = gift.GetCost();
			GiftPriceType = gift.GetCostType();
			SetGiftSprite(gift.GetSpriteName());
			GiftLocked = gift.IsLocked;
			GiftLockedReson.SetGameDataText(GameDataKeyHelper.ToLocalizationText(GameDataKey.ViewGiftShop_Gift_LockedReason, gift.GetRequiredLevel()));
			GiftSelected.SetActive(isVisible: false);
		}

		public override void Initialize()
		{
			base.Initialize();
			// A freshly initialised tile starts unselected with no locked reason shown, until
			// SetGift sets the lock state.
			GiftSelected.SetActive(isVisible: false);
			GiftLockedReson.SetActive(isVisible: false);
		}

		protected override void RegisterClickHandler()
		{
			GiftButton.Register(OnItemClicked);
		}

		private void OnItemClicked(IGuiElement el)
		{
			if (!GiftLocked)
			{
				GiftSelected.SetActive(isVisible: true);
				// Callbacks have to be registered through OnSelectedCallback before the tile can
				// be clicked.
				OnSelect(this);
			}
		}

		public void OnSelectedCallback(Action<IControllerGiftItem> onSelected)
		{
			if (onSelected != null)
			{
				// Null is ignored; repeated calls add further callbacks, and each of them runs on
				// a click.
				OnSelect += onSelected;
			}
		}
	}
}
