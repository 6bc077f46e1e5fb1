/*
 * Shows a confirmation popup when another player asks for a side show, with that player's name and
 * picture, and reports the answer through two callbacks assigned by the caller. SetupInterface
 * gives the Facebook profile image its material from the provider, and UpdateProfileData fills in
 * the name and textures. Accept, or any way of dismissing, invokes the matching callback and then
 * disables the popup.
 */
using System;
using CmnTools.Suice;
using BranoVex.Data;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Interface.Views;
using TeenPatti.Data;
using TeenPatti.GameTable.PlayerSeat;
using Teenpatti.Interface.Views;
using UnityEngine;
using UnityEngine.UI;

namespace TeenPatti.PopupSideShow
{
	[Singleton]
	public class ControllerPopupSideShowRequest : GuiPopupController, IControllerPopupSideShowRequest
	{
		/// <summary>
		/// Set by whoever opens the popup. A null value just skips the call, and the popup still
		/// closes.
		/// </summary>
		public Action AcceptSideShow;
		public Action DenySideShow;
		
		private readonly IServiceSave serviceSave;
		private readonly IProviderMaterial providerMaterial;

		[Inject]
		public ControllerPopupSideShowRequest(IGuiService guiService, IServiceSave serviceSave, IProviderMaterial providerMaterial) : base(guiService)
		{
			this.serviceSave = serviceSave;
			this.providerMaterial = providerMaterial;
		}

		private IElementButton ButtonAccept
		{
			get { return View.GetElement<IElementButton>(ElementsViewPopupSideShowRequest.ButtonAccept); }
		}
		
		private IElementButton ButtonCancel
		{
			get { return View.GetElement<IElementButton>(ElementsViewPopupSideShowRequest.ButtonCancel); }
		}

		private IElementButton ButtonClose
		{
			get { return View.GetElement<IElementButton>(ElementsViewPopupSideShowRequest.ButtonClose); }
		}
		
		private IElementButton ButtonTint
		{
			get { return View.GetElement<IElementButton>(ElementsViewPopupSideShowRequest.TextureBackground); }
		}

		private IElementLabel PopupMessage
		{
			get { return View.GetElement<IElementLabel>(ElementsViewPopupSideShowRequest.LabelMessage); }
		}

		private IElementTexture TextureAvatar
		{
			get { return View.GetElement<IElementTexture>(ElementsViewPopupSideShowRequest.ElementAvatar); }
		}

		private IElementTexture TextureFBProfile
		{
			get { return View.GetElement<IElementTexture>(ElementsViewPopupSideShowRequest.ElementFBProfile); }
		}

		/// <summary>
		/// Reads and writes the material on the profile element's RawImage, so setting mainTexture
		/// through it changes whatever material SetupInterface assigned.
		/// </summary>
		private Material PlayerMaterial
		{
			get { return View.GetElement(ElementsViewPopupSideShowRequest.ElementFBProfile).GetComponent<RawImage>().material; }
			set { View.GetElement(ElementsViewPopupSideShowRequest.ElementFBProfile).GetComponent<RawImage>().material = value; }
		}

		protected override void SetupInterface()
		{
			PlayerMaterial = providerMaterial.ProfileMatInstance();
		}

		protected override void RegisterClickHandler()
		{
			base.RegisterClickHandler();
			
			ButtonAccept.Register(OnClickAccept);
			ButtonCancel.Register(OnClickDeny);
			// Cancel, close and the background tint all count as a deny, so every way out except
			// accept reports a refusal.
			ButtonClose.Register(OnClickDeny);
			ButtonTint.Register(OnClickDeny);
		}

		public void UpdateProfileData(IPlayerGameData requesterGameData)
		{
			// The saved avatar setting decides which picture is visible, and exactly one of the
			// two is active. This runs even when requester data is missing.
			TextureAvatar.SetActive(serviceSave.IsAvatarOn);
			TextureFBProfile.SetActive(!serviceSave.IsAvatarOn);
			
			if (requesterGameData != null)
			{
				PopupMessage.SetGameDataText(GameDataKeyHelper.ToLocalizationText(GameDataKey.SideShow_Confirmation_Message, requesterGameData.PlayerInfo.DisplayName.Data));
				TextureAvatar.SetTexture(requesterGameData.PlayerImage.AvatarImage.Data);
				PlayerMaterial.mainTexture = requesterGameData.PlayerImage.FacebookImage.Data;
			}
			else
			{
				// With no requester data, the message and textures keep whatever the last request
				// showed.
				Debug.Log("No Requester game data found while updating SideShow request popup");
			}
		}

		private void OnClickAccept(IGuiElement obj)
		{
			if( AcceptSideShow != null ) AcceptSideShow();
			Disable();
		}

		private void OnClickDeny(IGuiElement obj)
		{
			if (DenySideShow != null) DenySideShow();
			Disable();
		}
		
		public override Enum GetViewName()
		{
			return TeenPatti.Interface.SceneNames.ViewPopupSideShowRequest;
		}
	}
}
