/*
 * Base class for profile services. It pushes player data into one profile popup controller
 * supplied at construction. Each protected update method either wraps its arguments in a data
 * object or passes them straight to that controller. OpenProfilePopup asks the GUI service to open
 * the popup and hands the callback to it.
 */
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupProfile;
using BranoVex.Player;
using UnityEngine;

namespace BranoVex.Profile
{
    public abstract class CommonServiceProfile 
    {
        protected readonly IGuiService GuiService;
        private readonly ICommonControllerPopupProfile popupProfile;
        
        public CommonServiceProfile(IGuiService guiService, ICommonManagerPlayerData managerPlayer, ICommonControllerPopupProfile popupProfile)
        {
            this.GuiService = guiService;
            this.popupProfile = popupProfile;
        }
        
        protected void UpdatePlayerInfo(string playerName, int level, long gold, long chips, string status, long uniqueId, bool isVip, float progress)
        {
            // Arguments are packed into a single ProfileInfoData in the same order they are
            // received.
            popupProfile.UpdateProfileInfo(new ProfileInfoData(playerName, level, gold, chips, status, uniqueId, isVip, progress));
        }

        protected void UpdatePlayerStats(long handsWon, long handsPlayed, long largestPotWon, long highestChipLevel)
        {
            popupProfile.UpdateProfileStats(new ProfileStatsData(handsWon, handsPlayed, largestPotWon, highestChipLevel));
        }

        protected void UpdatePlayerType(TypeProfile profileType)
        {
            popupProfile.UpdateProfileType(profileType);
        }

        protected void UpdatePlayerImage(Texture image)
        {
            popupProfile.UpdateProfileImage(image);
        }
        
        /// <summary>
        /// The popup type comes from the callback's parameter type, CommonControllerPopupProfile.
        /// </summary>
        protected void OpenProfilePopup(System.Action<CommonControllerPopupProfile> onEnabled)
        {
            GuiService.OpenPopup(onEnabled);
        }
    }
}
