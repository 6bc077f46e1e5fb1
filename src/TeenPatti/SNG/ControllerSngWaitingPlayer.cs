/*
 * Controls one seat in the SNG waiting popup, switching it between a filled profile and a
 * placeholder. SetupPlayer stores the id, name and avatar, loads the avatar texture and then shows
 * the profile. ClearPlayer and ShowWaitingPlayer blank the name and show the placeholder instead.
 * ProviderSngWaitingPlayer creates each instance and binds its view before use.
 */
using CmnTools.Suice;
using BranoVex.Animation.Interface;
using BranoVex.Animation.Tween;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Interface.Element.Label;
using TeenPatti.Avatar;
using TeenPatti.GameTable.Interface;
using Teenpatti.Interface.Views;

namespace TeenPatti.SNG
{
    public class ControllerSngWaitingPlayer : GuiMappedSubviewController, IControllerSngWaitingPlayer
    {
        private const string DEFAULT_TEXT = "";
        private readonly IGuiService guiService;
        private readonly IServiceAvatar serviceAvatar;
        /// <summary>
        /// The stored id, name and avatar survive ClearPlayer; only PlayerId is readable from
        /// outside.
        /// </summary>
        private long playerId;
        private string playerName;
        private int avatarId;
        public ControllerSngWaitingPlayer(IGuiService guiService, IServiceAvatar serviceAvatar) : base(guiService)
        {
            this.guiService = guiService;
            this.serviceAvatar = serviceAvatar;
        }

        public long PlayerId
        {
            get { return playerId; }
        }

        private IGuiElement PlayerProfile
        {
            get { return View.GetElement(ElementsSngPlayer.ElementPlayerProfile); }
        }

        private IElementLabel PlayerName
        {
            get { return View.GetElement<IElementLabel>(ElementsSngPlayer.ElementPlayerName); }
        }

        private IElementTexture PlayerAvatar
        {
            get { return View.GetElement<IElementTexture>(ElementsSngPlayer.ElementPlayerAvatar); }
        }

        private IGuiElement WaitingForPlayer
        {
            get { return View.GetElement(ElementsSngPlayer.ElementWaitingPlayer); }
        }

        /// <summary>
        /// Leaves the stored fields and the avatar texture as they were; only the visible name and
        /// the active elements change.
        /// </summary>
        public void ClearPlayer()
        {
            PlayerName.SetText(string.Empty);
            PlayerProfile.SetActive(false);
            WaitingForPlayer.SetActive(true);
        }

        public void SetupPlayer(long playerId, string playerName, int avatarId)
        {
            this.playerId = playerId;
            this.playerName = playerName;
            this.avatarId = avatarId;

            // The texture is set before OnUpdate makes the profile visible, so the profile appears
            // with its new avatar.
            var avatarData = serviceAvatar.GetAvatar(avatarId);
            PlayerAvatar.SetTexture(avatarData.Image);
            OnUpdate();
        }

        public void ShowWaitingPlayer()
        {
            ClearPlayer();
        }

        /// <summary>
        /// Exactly the reverse of ClearPlayer: it shows the stored name and profile and hides the
        /// placeholder.
        /// </summary>
        private void OnUpdate()
        {
            PlayerName.SetText(playerName);
            PlayerProfile.SetActive(true);
            WaitingForPlayer.SetActive(false);
        }
    }
}
