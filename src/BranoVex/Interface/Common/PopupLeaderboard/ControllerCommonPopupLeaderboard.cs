/*
 * Base leaderboard popup with four period tabs. Subclasses supply the elements and close-button
 * keys. Each tab handler selects its tab, sets whether the reset timer is shown, and requests the
 * board for GroupId with that period's rank id. Enabling the popup always starts on the daily tab,
 * and the list is cleared when a leaderboard result event arrives.
 */
using System;
using BranoVex.EventDispatcher;
using BranoVex.Interface.Element;
using BranoVex.Localization;
using BranoVex.Rank;
using BranoVex.Rank.Event;
using BranoVex.Time;

namespace BranoVex.Interface.Common.PopupLeaderboard
{
    public abstract class ControllerCommonPopupLeaderboard : GuiPopupController
    {
        private readonly IServiceTime serviceTime;
        protected readonly IServiceLeaderboard ServiceLeaderboard;
        protected IElementTabButton tabButtonType;
        protected IElementButton buttonDaily, buttonWeekly, buttonMonthly, buttonAll;
        protected IElementLabelTimer labelTimerReset;
        protected IElementScroll scrollRanking;
        protected ControllerCommonListLeaderboard listLeaderboard;

        /// <summary>
        /// Sent with every request; subclasses set it, and it stays 0 if never set.
        /// </summary>
        protected byte GroupId { private get; set; }

        protected override void RegisterClickHandler()
        {
            View.GetElement<IElementButton>(EnumTint()).Register(OnClickCancel);
            View.GetElement<IElementButton>(EnumCancel()).Register(OnClickCancel);
        }

        protected override void OnEnabled()
        {
            // The daily tab is reselected on each enable. Null is passed because the handler
            // doesn't use the element.
            OnClickDaily(null);
        }

        protected override void SetupInterface()
        {
            // The abstract tab and button properties must already return their elements when this
            // runs.
            RegisterTabButton();
        }

        private void RegisterTabButton()
        {
            // Each board has its own tab, so daily, weekly, monthly and all can be chosen here.
            TabButtonType.RegisterTab(ButtonDaily, OnClickDaily);
            TabButtonType.RegisterTab(ButtonWeekly, OnClickWeekly);
            TabButtonType.RegisterTab(ButtonMonthly, OnClickMonthly);
            TabButtonType.RegisterTab(ButtonAll, OnClickAll);
        }

        [EventListener]
        public void OnLeaderboardResult(EventReceivedLeaderboardInfo packet)
        {
            // The list is emptied when each result arrives, so the entries from the previously
            // chosen tab are discarded.
            ListLeaderboard.Clear();
        }
        protected void OnClickDaily(IGuiElement el)
        {
            LabelTimerReset.SetActive(true);
            TabButtonType.SelectTab(ButtonDaily);
            // The rank ids come from TypeLeaderboard; daily is 3.
            ServiceLeaderboard.RequestLeaderboard(GroupId, TypeLeaderboard.DAILY.RankId);
        }

        protected void OnClickWeekly(IGuiElement el)
        {
            LabelTimerReset.SetActive(true);
            TabButtonType.SelectTab(ButtonWeekly);
            ServiceLeaderboard.RequestLeaderboard(GroupId, TypeLeaderboard.WEEKLY.RankId);
        }

        protected void OnClickMonthly(IGuiElement el)
        {
            LabelTimerReset.SetActive(true);
            TabButtonType.SelectTab(ButtonMonthly);
            ServiceLeaderboard.RequestLeaderboard(GroupId, TypeLeaderboard.MONTHLY.RankId);
        }

        protected void OnClickAll(IGuiElement el)
        {
            // The all-time board hides the reset timer, unlike the three periodic tabs.
            LabelTimerReset.SetActive(false);
            TabButtonType.SelectTab(ButtonAll);
            ServiceLeaderboard.RequestLeaderboard(GroupId, TypeLeaderboard.ALL.RankId);
        }
        
        protected ControllerCommonPopupLeaderboard(IGuiService guiService, IServiceLeaderboard serviceLeaderboard, IServiceTime serviceTime) : base(guiService)
        {
            this.serviceTime = serviceTime;
            ServiceLeaderboard = serviceLeaderboard;
        }

        protected abstract IElementTabButton TabButtonType { get; }
        protected abstract IElementButton ButtonDaily { get; }
        protected abstract IElementButton ButtonWeekly { get; }
        protected abstract IElementButton ButtonMonthly { get; }
        protected abstract IElementButton ButtonAll { get; }
        protected abstract IElementLabelTimer LabelTimerReset { get; }
        protected abstract IElementScroll ScrollRanking { get; }
        protected abstract ControllerCommonListLeaderboard ListLeaderboard { get; }
        protected abstract System.Enum EnumTint();
        protected abstract System.Enum EnumCancel();
        /// <summary>
        /// Receives the current points and position, the same pair that UpdateMyEntry displays.
        /// </summary>
        protected abstract ControllerCommonDynamicLeaderboard LoadMyPlayer(long currentPts, long currentPos);
    }
}
