/*
 * Declares what the game table can do to one seat's HUD. It can push the side-show time and game
 * config, and update seat and player state. It can show cards and side-show cards, start turns and
 * timers, and mark pot or side-show wins and losses. It also handles gifts, chat messages, rewards
 * and friend invites. Unlike most interfaces here, it carries no ImplementedBy attribute.
 */
using CmnTools.Suice;
using BranoVex.CardGame.Model;
using BranoVex.Interface;
using TeenPatti.Game.Model;
using TeenPatti.GameTable.PlayerSeat;
using TeenPatti.Network.Packets;


namespace TeenPatti.GameTable.Interface
{
    public interface IControllerSubViewPlayerHud
    {
        /// <summary>
        /// SideShowTime and GameConfig are set-only, so callers push values in but cannot read them
        /// back through this interface.
        /// </summary>
        long SideShowTime { set; }
        ITeenPattiGameConfig GameConfig { set; }
        void ClearTimer();
        void PlayerBetStatus(bool enabled);
        void PotWinner();
        void PotLoser();
        void SideShowLoser();
        void SideShowWinner();
        void SetCards(ICard[] cards);
        void SetSideShowCards(ICard[] cards);
        void UpdateState(TypePlayerStatus status);
        void UpdateGamePlayer(IPlayerGameData gamePlayer);
        void StartTurn(ActiveTurnSettings activeTurnSettings);
        IGuiElement GetGiftElement();
        void EnableGiftElement(bool enable);
        void SetGift(string spriteName);
        void DisableGift(long giftDuration);
        void NewGiftAnimation();
        void DisplayChatMessage(BranoVex.Chat.IChatMessage message);
        void ShowRewardInfo(TeenPatti.Game.GameRewardType gameRewardType);
        void StartTimer(long remainingTime, long totalTime);
        bool IsSeated();
        bool IsDisplayingInvite();
        void ShowInviteFriendUI(BranoVex.Friend.FriendData fd);
        void TimedOut();
        void EnableSideShow();
    }
}
