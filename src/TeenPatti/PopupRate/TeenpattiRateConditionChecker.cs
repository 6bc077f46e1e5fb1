/*
 * Decides whether the rate popup may appear: only when no generic, sale or daily-reward popup is
 * open and the player has played at least one game.
 */
using CmnTools.Suice;
using BranoVex.Data;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupGeneric;
using BranoVex.Interface.Common.PopupSale;
using BranoVex.Player;
using BranoVex.Scripts.Rate;
using TeenPatti.DailyBonus;

namespace TeenPatti.PopupRate
{
    public class TeenPattiRateConditionChecker : RateConditionChecker
    {
        private readonly IGuiService guiService;
        private readonly IPlayerService playerService;
        [Inject]
        public TeenPattiRateConditionChecker(IPlayerService playerService, IGuiService guiService)
        {
            this.guiService = guiService;
            this.playerService = playerService;
        }
        
        public override bool ShouldShowRatePopup()
        {
            bool isPopupPromotionOpen = guiService.IsPopupOpen<CommonControllerPopupGeneric>();
            bool isPopupSaleOpen = guiService.IsPopupOpen<ControllerCommonPopupSale>();
            bool isPopupDailyBonusOpen = guiService.IsPopupOpen<ControllerPopupDailyReward>();
            return !isPopupPromotionOpen
                   && !isPopupSaleOpen
                   && !isPopupDailyBonusOpen
                   && !(playerService.MyPlayerData.PlayerStat.GamesPlayed.Data < 1);
        }
    }
}
