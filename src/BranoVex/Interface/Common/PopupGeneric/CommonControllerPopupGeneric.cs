/*
 * Shows a server-described popup: a background picture plus buttons built at run time, each linked
 * to a client action. The popup listens to the generic service's ShowPopupEvent. Each event swaps
 * in the new picture and replaces the previous buttons with fresh clones of the GenericButton
 * resource. A click routes the button's link type to one of the virtual OnClick hooks, which do
 * nothing unless a subclass overrides them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CmnTools;
using BranoVex.ClientActions;
using BranoVex.Interface.Element;
using UnityEngine;


namespace BranoVex.Interface.Common.PopupGeneric
{
	public abstract class CommonControllerPopupGeneric : GuiPopupController, ICommonControllerPopupGeneric
	{
		private readonly ICommonServiceGeneric serviceGeneric;
		/// <summary>
		/// Holds the buttons built for the current popup; they are destroyed before the next
		/// popup's buttons are built.
		/// </summary>
		List<ControllerGenericButton> buttons = new List<ControllerGenericButton>();
		IGuiElement buttonParent;
		IElementTexture image;
		
		public CommonControllerPopupGeneric(IGuiService guiService, ICommonServiceGeneric serviceGeneric) : base(guiService)
		{
			this.serviceGeneric = serviceGeneric;
		}
		/// <summary>
		/// Each hook receives the link's Parameters array as given.
		/// </summary>
		protected virtual void OnClickAvatarSelect(string[] args){}
		protected virtual void OnClickOpenUrl(string[] args){}
		protected virtual void OnClickOpenStore(string[] args){}
		protected virtual void OnClickBuyIAPPack(string[] args){}
		protected virtual void OnClickSalePopup(string[] args){}
		protected virtual void OnClickInviteFriends(string[] args){}
		protected virtual void OnClickNewGame(string[] args){}
		
		protected override void SetupInterface()
		{
			// Subscribed once at setup, so every later ShowPopupEvent redraws this popup.
			serviceGeneric.ShowPopupEvent += OnShowPopupEvent;
			// The background element serves both as the parent of the cloned buttons and as the
			// surface for the popup's texture.
			buttonParent = View.GetElement(ElementsPopupGeneric.BackgroundImage);
			image = View.GetElement<IElementTexture>(ElementsPopupGeneric.BackgroundImage);

			View.GetElement<IElementButton>(ElementsPopupGeneric.ButtonClose).Register(OnClickCancel);
			View.GetElement<IElementButton>(ElementsPopupGeneric.TextureBackground).Register(OnClickCancel);
		}
		
		private void OnShowPopupEvent(IGenericPopupInfo popup, Texture texture)
		{
			// Reads Buttons[0] only when the popup has at least one button.
			if(popup.Buttons.Any())
				Debug.Log("#Generic setting up new popup button type: "+popup.Buttons[0].Link.Type);
			ClearButtons();
			image.SetTexture(texture);
			
			foreach(var button in popup.Buttons)
			{
				// Copied into a local so each click closure captures its own button.
				var currentButton = button;
				// Buttons whose link type is NONE are not built at all.
				if(currentButton.Link.Type != ClientActionLinkType.NONE)
				{	
					var genericButton = CloneGenericButton();
					genericButton.SetParent(buttonParent.Transform);
					genericButton.UpdateButton(currentButton);
					genericButton.RegisterClickHandler(el=> OnButtonClick(currentButton.Link));
					genericButton.Enable();
					buttons.Add(genericButton);
					Debug.Log("#Generic added new button type: "+currentButton.Link.Type);
				}
			}
		}
		
		private ControllerGenericButton CloneGenericButton()
		{
			// Loads the GenericButton prefab from Resources and instantiates a new copy for each
			// button; Initialize runs before the controller is returned.
			GuiView guiView =  ((GameObject)UnityEngine.Object.Instantiate(Resources.Load<GameObject>("GenericButton"))).GetComponent<GuiView>();
			var controller = new ControllerGenericButton(guiView);
			controller.Initialize();
			return controller;
		}
		
		private void ClearButtons()
		{
			buttons.ForEach(b => 
			{
				b.Disable();
				// Each old button is disabled and then destroyed, and the list is emptied so it
				// holds only the current popup's buttons.
				b.Destroy();
			});
			buttons.Clear();
		}
		
		private void OnButtonClick(IClientActionLinkInfo buttonInfo)
		{
			switch (buttonInfo.Type)
			{
			case ClientActionLinkType.AVATAR_SELECTION:
				OnClickAvatarSelect(buttonInfo.Parameters);
				break;
			case ClientActionLinkType.IAP_POPUP:
				OnClickOpenStore(buttonInfo.Parameters);
				break;
			case ClientActionLinkType.IAP_PURCHASE:
				OnClickBuyIAPPack(buttonInfo.Parameters);
				break;
			case ClientActionLinkType.INVITE_FRIENDS:
				OnClickInviteFriends(buttonInfo.Parameters);
				break;
			case ClientActionLinkType.NEW_GAME:
				OnClickNewGame(buttonInfo.Parameters);
				break;
			case ClientActionLinkType.OPEN_URL:
				OnClickOpenUrl(buttonInfo.Parameters);
				break;
			case ClientActionLinkType.SALE_POPUP:
				OnClickSalePopup(buttonInfo.Parameters);
				break;
			default:
				// Link types with no case here are only logged.
				Debug.Log("#Generic Popup client action type: "+buttonInfo.Type+" not handled");
				break;
			}
		}
	}
}
