/*
 * Runs a popup where the player steps through avatars three at a time (previous, centre and next)
 * and selects or buys the centre one. Opening the popup and each left or right step call
 * UpdateAvatars. It asks the avatar service for the three avatars around an id, then fills three
 * subviews and sets the arrow, select and purchase buttons. Select checks level and currency, then
 * either hands the id to the subclass's ChangeAvatar or opens the purchase popup, and Disable runs
 * in every case. SetupInterface must run before any update, since it creates the subview array.
 */
using System;
using CmnTools;
using BranoVex.Avatar;
using BranoVex.Image;
using BranoVex.Interface.Common.PopupIAP;
using BranoVex.Interface.Element;
using BranoVex.Network;
using BranoVex.Player;

namespace BranoVex.Interface.Common.PopupEditAvatar
{
	public abstract class CommonControllerPopupEditAvatar : GuiPopupController, ICommonControllerPopupEditAvatar
	{
		protected readonly IConnection connection;
		private readonly IServiceImage serviceImage;
		private readonly IPlayerService playerService;
		private readonly ICommonServiceAvatar serviceAvatar;
		
		/// <summary>
		/// Fixed at three entries by SetupInterface: index 0 previous, 1 centre, 2 next;
		/// UpdateAvatars indexes all three.
		/// </summary>
		private ISubViewControllerEditAvatar[] subviewAvatars;
		
		protected abstract void ChangeAvatar(int id);
		
		public CommonControllerPopupEditAvatar(
			IGuiService guiService,
			IConnection connection,
			IServiceImage serviceImage,
			ICommonServiceAvatar serviceAvatar,
			IPlayerService playerService)
			: base(guiService)
		{
			this.connection = connection;
			this.serviceImage = serviceImage;
			this.serviceAvatar = serviceAvatar;
			this.playerService = playerService;
		}

		protected override void SetupInterface()
		{
			subviewAvatars = new ISubViewControllerEditAvatar[]
			{
				RegisterMappedSubview<SubViewControllerEditAvatar>(View, ElementsEditAvatar.SubViewAvatar0, GuiService, serviceImage),
				RegisterMappedSubview<SubViewControllerEditAvatar>(View, ElementsEditAvatar.SubViewAvatar1, GuiService, serviceImage),
				RegisterMappedSubview<SubViewControllerEditAvatar>(View, ElementsEditAvatar.SubViewAvatar2, GuiService, serviceImage)
			};
			
			// The side previews act like the arrow buttons, so tapping one scrolls in that
			// direction.
			subviewAvatars[0].RegisterButton(OnClickLeft);
			subviewAvatars[2].RegisterButton(OnClickRight);
			
			// Re-centres on the player's current avatar whenever the popup is enabled, so steps
			// from an earlier visit don't carry over.
			GuiService.RegisterPopupOnEnabledEvent<CommonControllerPopupEditAvatar>(ResetAvatarSelected);
		}

		protected override void RegisterClickHandler()
		{
			View.GetElement<IElementButton>(ElementsEditAvatar.ButtonClose).Register(OnClickCancel);
			View.GetElement<IElementButton>(ElementsEditAvatar.TextureBackground).Register(OnClickCancel);
			View.GetElement<IElementButton>(ElementsEditAvatar.ButtonLeft).Register(OnClickLeft);
			View.GetElement<IElementButton>(ElementsEditAvatar.ButtonRight).Register(OnClickRight);
			View.GetElement<IElementButton>(ElementsEditAvatar.ButtonSelect).Register(OnClickSelect);
			// Purchase shares the select handler; OnClickSelect decides between changing the
			// avatar and opening the store.
			View.GetElement<IElementButton>(ElementsEditAvatar.ButtonPurchase).Register(OnClickSelect);
		}
		
		private void UpdateAvatars(long avatarId)
		{
			// A null side slot means there is no avatar in that direction; the centre is
			// dereferenced below, so it must not be null.
			var avatars = serviceAvatar.GetScrollAvatars(avatarId);

			var center = avatars[1];
			var playerLevel = playerService.GetMyLevel().Level;

			UpdateAvatar(avatars[0], subviewAvatars[0], playerLevel);
			UpdateAvatar(center, subviewAvatars[1], playerLevel);
			UpdateAvatar(avatars[2], subviewAvatars[2], playerLevel);
			// Example: at player level 12, a centre needing level 10 that is not owned shows
			// Purchase and hides Select; at level 8 both are hidden.
			UpdateSelectButton(center.IsOwned, playerLevel >= center.LevelRequired);
			
			// The arrows hide at the ends of the list, where the side slot is null.
			View.GetElement(ElementsEditAvatar.ButtonLeft).SetActive(avatars[0] != null);
			View.GetElement(ElementsEditAvatar.ButtonRight).SetActive(avatars[2] != null);
		}

		private void UpdateSelectButton(bool isOwned, bool isUnlocked)
		{
			View.GetElement(ElementsEditAvatar.ButtonSelect).SetActive(isUnlocked && isOwned);
			View.GetElement(ElementsEditAvatar.ButtonPurchase).SetActive(isUnlocked && !isOwned);
		}
		
		private void UpdateAvatar(IAvatarData avatarData, ISubViewControllerEditAvatar subviewAvatar, int level)
		{
			// A null slot hides its subview instead of leaving the previous step's avatar visible.
			if (avatarData == null)
				subviewAvatar.Disable();
			else {
				subviewAvatar.UpdateAvatar(avatarData, level);
				subviewAvatar.Enable();
			}
		}

		private void OnClickSelect(IGuiElement el)
		{
			// Takes the avatar from the service's current selection, not from the subviews.
			var center = serviceAvatar.GetSelectedAvatar();
			
			// Below the required level, nothing happens except closing the popup.
			if(playerService.GetMyLevel().Level >= center.LevelRequired)
			{
				// An owned avatar changes at no cost; otherwise enough of its currency is needed.
				// Example: it needs 500 gold and 300 is held, so the store opens on its coins tab
				// instead.
				if(center.IsOwned || HasEnoughCurrency(center.CurrencyType, center.CurrencyRequired))
				{
					// Convert.ToInt32 throws OverflowException for an id outside the int range.
					ChangeAvatar(Convert.ToInt32(center.Id));
				}else
				{
					GuiService.OpenPopup<ControllerCommonPopupIAP>(iap => { iap.OpenCoinsTab(); }, false, false);
				}
			}

			// Runs on every path, so the popup closes after a change, a store redirect or a level
			// refusal.
			Disable();
		}
		
		private bool HasEnoughCurrency(CurrencyType type, long required)
		{
			var myInfo = playerService.MyPlayerData.PlayerInfo;

			// Only CHIPS is compared against chips; every other currency type is checked against
			// gold.
			return type == CurrencyType.CHIPS ? myInfo.Chips.Data >= required : myInfo.Gold.Data >= required;
		}

		private void ResetAvatarSelected()
		{
			UpdateAvatars(playerService.MyPlayerData.PlayerImage.AvatarId.Data);
		}

		private void OnClickLeft(IGuiElement el)
		{
			UpdateAvatars(serviceAvatar.GetPreviousAvatarId());
		}

		private void OnClickRight(IGuiElement el)
		{
			UpdateAvatars(serviceAvatar.GetNextAvatarId());
		}
	}
}
