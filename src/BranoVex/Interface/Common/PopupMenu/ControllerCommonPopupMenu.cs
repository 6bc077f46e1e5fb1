/*
 * Base menu popup that wires seven buttons. Tint and cancel close it. Every other action first
 * closes the menu through OnClickCancel and then opens its target: settings, how-to-play, the
 * purchase popup, or a generic message for earning chips. Going back to the lobby is left to
 * subclasses.
 */
using CmnTools;
using BranoVex.Interface.Common.PopupConfirmation;
using BranoVex.Interface.Common.PopupHowToPlay;
using BranoVex.Interface.Common.PopupIAP;
using BranoVex.Interface.Common.PopupSetting;
using BranoVex.Interface.Element;
using BranoVex.Interface.Views;
using BranoVex.Localization;
using BranoVex.Data;

namespace BranoVex.Interface.Common.PopupMenu
{
	public abstract class ControllerCommonPopupMenu : GuiPopupController
	{
		public ControllerCommonPopupMenu(IGuiService guiService) : base(guiService)
		{
		}

		protected override void RegisterClickHandler()
		{
			View.GetElement<IElementButton>(ElementsViewCommonPopupMenu.ElementButtonTint).Register(OnClickCancel);
			View.GetElement<IElementButton>(ElementsViewCommonPopupMenu.ElementButtonCancel).Register(OnClickCancel);
			View.GetElement<IElementButton>(ElementsViewCommonPopupMenu.ElementButtonSettings).Register(OnClickSettings);
			View.GetElement<IElementButton>(ElementsViewCommonPopupMenu.ElementButtonHowToPlay).Register(OnClickHowToPlay);
			View.GetElement<IElementButton>(ElementsViewCommonPopupMenu.ElementButtonBuyChips).Register(OnClickBuyChips);
			View.GetElement<IElementButton>(ElementsViewCommonPopupMenu.ElementButtonEarnChips).Register(OnClickEarnChips);
			View.GetElement<IElementButton>(ElementsViewCommonPopupMenu.ElementButtonBackToLobby).Register(OnClickBackToLobby);
		}

		private void OnClickHowToPlay(IGuiElement el)
		{
			// The menu closes before the next popup opens, so the two aren't shown at the same
			// time.
			OnClickCancel(el);
			GuiService.OpenPopup<ControllerCommonPopupHowToPlay>(null, false, true);
		}

		private void OnClickSettings(IGuiElement el)
		{
			OnClickCancel(el);
			GuiService.OpenPopup<ControllerCommonPopupSetting>(null, false, false);
		}

		private void OnClickEarnChips(IGuiElement el)
		{
		    OnClickCancel(el);
			// Earning chips opens no offer; it shows a message whose title, body and button text
			// are looked up from game data keys.
			GuiService.ShowGenericPopup(new PopupCommonMessageData(
				GameDataKeyHelper.ToLocalizationText(GameDataKey.Tapjoy_DisabledTitle),
				GameDataKeyHelper.ToLocalizationText(GameDataKey.Tapjoy_DisabledMessage),
				GameDataKeyHelper.ToLocalizationText(GameDataKey.ButtonOk),
				true)
			);
		}

		private void OnClickBuyChips(IGuiElement el)
		{
			OnClickCancel(el);
			GuiService.OpenPopup<ControllerCommonPopupIAP>(null, false, false);
		}

		/// <summary>
		/// Subclasses decide how the return to the lobby happens.
		/// </summary>
		protected abstract void OnClickBackToLobby(IGuiElement el);
	}
}
