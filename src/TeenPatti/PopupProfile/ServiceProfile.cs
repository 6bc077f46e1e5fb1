/*
 * Opens the profile popup filled from one of three sources: a seated player's game data, the local
 * player's own data, or a profile response from the server. Each path passes OpenProfilePopup a
 * callback that sets the profile type, avatar, stats and info. In every path, level, level name
 * and progress come from playerService.GetLevel applied to experience. Friend profiles take two
 * steps: OpenFriendProfile only sends a request, and the popup opens when the matching response
 * packet arrives.
 */
namespace TeenPatti.PopupProfile
{
    using CmnTools.Suice;
    using BranoVex.Interface;
    using BranoVex.Network;
    using BranoVex.Network.Packets;
    using BranoVex.Player;
    using BranoVex.Profile;
    using System;
    using BranoVex.Interface.Common.PopupProfile;
    using TeenPatti.GameTable.PlayerSeat;
    using TeenPatti.Interface;
    using TeenPatti.Network.Packets;
    using TeenPatti.Player;
    using BranoVex.Friend;
    using TeenPatti.PopupInviteFriends.Interface;
    using TeenPatti.PopupProfile.Interface;
    using BranoVex.Image;

    [Singleton]
    public class ServiceProfile : CommonServiceProfile, IServiceProfile
    {
        [Inject]
        public ServiceProfile(IGuiService guiService, IConnection connection, IPlayerService playerService, IManagerPlayerData managerPlayer, IControllerPopupProfile popupProfile, IServiceImage serviceImage)
            : base(guiService, managerPlayer, popupProfile)
        {
            // The popup controller goes both to the base constructor and to this field, which is
            // used to set its seat and player id directly.
            this.connection = connection;
            this.serviceImage = serviceImage;
            this.popupProfile = popupProfile;
            this.playerService = playerService;

        }


        private readonly IConnection connection;
        private readonly IServiceImage serviceImage;
        private readonly IPlayerService playerService;
        private readonly IControllerPopupProfile popupProfile;


        /// <summary>
        /// Open the player profile popup from the gametable
        /// </summary>
        /// <param name="playerData">Player data to be represented in the profile popup</param>
        /// <param name="isMyPlayer">Is it my own player</param>
        public void OpenGameTableProfile(IPlayerGameData playerData, bool isMyPlayer)
        {
            OpenProfilePopup(controller =>
            {
                // Seat and player id are stored on the popup so its gift and report-abuse actions
                // target this player.
                popupProfile.SeatIndex = playerData.SeatIndex;
                popupProfile.PlayerId = playerData.PlayerInfo.UniqueId;
                IPlayerInfo playerInfo = playerData.PlayerInfo;
                IPlayerStat playerStat = playerData.PlayerStat;
                IPlayerImage playerImage = playerData.PlayerImage;
                IPlayerLevel playerLevel = playerService.GetLevel(playerInfo.Exp.Data);

                this.UpdatePlayerImage(playerImage.AvatarImage.Data);
                // The opponent type shows report abuse and hides gold; the own-player type shows
                // edit.
                this.UpdatePlayerType(isMyPlayer ? TypeProfile.GAMETABLE_MY_PLAYER : TypeProfile.GAMETABLE_OPPONENT_PLAYER);
                this.UpdatePlayerStats(playerStat.PotsWin.Data, playerStat.GamesPlayed.Data, playerStat.BiggestPotWin.Data, playerStat.BiggestChipsLevel.Data);
                this.UpdatePlayerInfo(playerInfo.DisplayName.Data, playerLevel.Level, playerInfo.Gold.Data, playerInfo.Chips.Data, playerLevel.Name, playerInfo.UniqueId, playerInfo.IsVip.Data, playerLevel.Progress);
            });
        }

        public void OpenLobbyProfile()
        {
            OpenProfilePopup(controller =>
            {

                // Reads the local player's data when the callback runs, so the popup shows the
                // values current at that moment.
                IPlayerLevel playerLevel = playerService.GetLevel(this.playerService.MyPlayerData.PlayerInfo.Exp.Data);
                IPlayerInfo playerInfo = this.playerService.MyPlayerData.PlayerInfo;
                IPlayerStat playerStat = playerService.MyPlayerData.PlayerStat;
                IPlayerImage playerImage = playerService.MyPlayerData.PlayerImage;

                this.UpdatePlayerType(TypeProfile.LOBBY_MY_PLAYER);
                this.UpdatePlayerImage(playerImage.AvatarImage.Data);
                this.UpdatePlayerStats(playerStat.PotsWin.Data, playerStat.GamesPlayed.Data, playerStat.BiggestPotWin.Data, playerStat.BiggestChipsLevel.Data);
                this.UpdatePlayerInfo(playerInfo.DisplayName.Data, playerLevel.Level, playerInfo.Gold.Data, playerInfo.Chips.Data, playerLevel.Name, playerInfo.UniqueId, playerInfo.IsVip.Data, playerLevel.Progress);
            });
        }

        /// <summary>
        /// Open the profile popup for a profile received from the server
        /// </summary>
        /// <param name="profile">Profile data to be represented in the profile popup</param>
        [PacketListener]
        public void OnProfileRecieved(SM_PROFILE_RESPONSE profile)
        {
            // Closes the invite-friends popup before the profile popup opens.
            GuiService.ClosePopup<ControllerPopupInviteFriends>();
            OpenProfilePopup(controller =>
            {
                IPlayerLevel playerLevel = playerService.GetLevel(profile.exp);

                // INVITE_FRIEND hides both balance groups, so the zero gold and chips passed below
                // are never displayed.
                this.UpdatePlayerType(TypeProfile.INVITE_FRIEND);
                // The avatar is looked up from the id carried in the response.
                this.UpdatePlayerImage(this.serviceImage.GetAvatar(profile.avatarId));
                this.UpdatePlayerStats(profile.playerStats.PotsWon, profile.playerStats.GamesPlayed, profile.playerStats.BiggestPotWon, profile.playerStats.BiggestChipsLevel);
                this.UpdatePlayerInfo(profile.name, playerLevel.Level, 0, 0, playerLevel.Name, profile.uniqueId, profile.vipBadge, playerLevel.Progress);
            });
        }

        /// <summary>
        /// opens the Friend profile
        /// </summary>
        public void OpenFriendProfile(IFriendData friendData)
        {
            // Only sends the request; OnProfileRecieved opens the popup when SM_PROFILE_RESPONSE
            // arrives.
            this.RequestProfile(friendData.Id);
        }

        private void RequestProfile(long uniqueId)
        {
            this.connection.SendPacket(new CM_PROFILE_REQUEST { uniqueId = uniqueId });
        }
    }
}
