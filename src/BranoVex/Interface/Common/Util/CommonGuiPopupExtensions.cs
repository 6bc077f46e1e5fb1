/*
 * Extension methods on IGuiService that build localized confirmation popups, one for quitting the
 * application and one for leaving a game table.
 */
namespace BranoVex.Interface.Common.Util
{
    using BranoVex.Data;
    using BranoVex.Interface.Common.PopupConfirmation;
    using BranoVex.Interface.Views;

    using UnityEngine;

    // ReSharper disable once InconsistentNaming
    /// <summary>
    /// Extension methods to show common popups.
    /// </summary>
    public static class CommonGuiPopupExtensions
    {
        public static void ShowLeaveGameConfirmationPopup(this IGuiService guiService)
        {
            // Returns early if any confirmation popup is already open, not only a leave-game one,
            // so repeated requests do not stack popups.
            if (guiService.IsPopupOpen<ControllerCommonPopupConfirmation>())
            {
                return;
            }

            var popupConfirmation =
                new PopupCommonConfirmationData(
                    GameDataKey.Lobby_ConfirmExitGame_Title.ToLocalizationText(),
                    GameDataKey.Lobby_ConfirmExitGame_Message.ToLocalizationText(),
                    GameDataKey.ButtonYes.ToLocalizationText(),
                    GameDataKey.ButtonNo.ToLocalizationText());

            // Confirming calls Application.Quit directly, and no other work runs first.
            guiService.ShowConfirmationPopup(popupConfirmation, Application.Quit, true);
        }

        public static void ShowLeaveGameTableConfirmationPopup(this IGuiService guiService, System.Action confirmationAction)
        {
            guiService.ShowConfirmationPopup(
                new PopupCommonConfirmationData(
                    GameDataKey.GameTable_LeaveConfirmation_MessageTitle.ToLocalizationText(),
                    GameDataKey.GameTable_LeaveConfirmation_Message.ToLocalizationText(),
                    GameDataKey.GameTable_LeaveConfirmation_ButtonLeave.ToLocalizationText(),
                    GameDataKey.GameTable_LeaveConfirmation_ButtonStay.ToLocalizationText()),
                () =>
                {
                    // The lobby view opens before the caller's action runs, so the action executes
                    // with the lobby already requested.
                    guiService.OpenView<BranoVex.Interface.Common.Lobby.ControllerCommonLobby>();
                    confirmationAction();
                },
                false);
        }
    }
}
