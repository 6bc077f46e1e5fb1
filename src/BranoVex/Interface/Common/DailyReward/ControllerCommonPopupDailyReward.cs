/*
 * Drives the daily reward popup, which gets its data from an EventReceivedDailyRewardInfo event
 * that must arrive before the popup is enabled. On enable it fills each calendar slot at its
 * CalendarIndex and resets labels and days to a blank state. It then runs two tweens: a login-day
 * counter that lights calendar days as it passes their first day, and a delayed chip counter that
 * grows into view and then pulses. Subclasses provide the labels, buttons and calendar day
 * controllers and react when the day counter finishes.
 */
using BranoVex.Animation.Tween;
using BranoVex.DailyReward.Event;
using BranoVex.EventDispatcher;
using BranoVex.Infrastructure.Executor;
using BranoVex.Interface.Element;
using System.Linq;
using UnityEngine;

namespace BranoVex.Interface.Common.DailyReward
{
    public abstract class ControllerCommonPopupDailyReward : GuiPopupController
    {
        private ControllerCommonCalendarDay[] calendarDayRewards;

        private const float ANIMATION_TIME_SECONDS = 1.5f;
        private const float CHIP_REWARD_ANIMATION_TIME_SECONDS = 3f;
        private const float CHIP_REWARD_ANIMATION_DELAY_SECONDS = 0.75f;
        /// <summary>
        /// Scale target for the day counter's growth and for the chip label's pulsing child tween.
        /// </summary>
        private static readonly Vector3 GROW_LOGIN_DAYS_ANIMATION_TARGET = new Vector3(1.3f, 1.3f, 1f);

        protected BranoVex.DailyReward.Event.DailyRewardInfo DailyRewardInfo;

        protected abstract IElementLabel ConsecutiveLoginDayLabel { get; }
        protected abstract IElementLabel ChipsRewardedLabel { get; }
        protected abstract IElementLabel NextRewardLabel { get; }
        protected abstract IElementButton CloseButton { get; }
        protected abstract IElementButton CloseButtonTint { get; }

        protected abstract ControllerCommonCalendarDay[] CreateCalendarDayRewards();
        protected abstract void OnCompletedTextAnimation();

        protected ControllerCommonPopupDailyReward(IGuiService guiService) : base(guiService)
        {
        }

        protected override void SetupInterface()
        {
            // The array built here is indexed by CalendarIndex in OnEnabled, so every index in the
            // reward data must fall inside it.
            calendarDayRewards = CreateCalendarDayRewards();
            // Both the close button and its tinted twin just disable the popup.
            CloseButton.Register( (element) => Disable(), false);
            CloseButtonTint.Register( (element) => Disable(), false);
        }

        protected override void OnEnabled()
        {
            foreach (var calendarDayReward in DailyRewardInfo.CalendarDayRewards)
            {
                // Reads DailyRewardInfo stored by OnReceivedDailyRewardInfo; each slot gets the
                // reward whose CalendarIndex matches its position.
                calendarDayRewards[calendarDayReward.CalendarIndex].SetCalendarDayReward(calendarDayReward);
            }

            ResetAnimationState();
            StartAnimatingText();
        }

        private void ResetAnimationState()
        {
            ConsecutiveLoginDayLabel.SetText(0);
            ChipsRewardedLabel.UpdateGameDataParams(0);
            // The chip label starts hidden at scale zero; its tween enables it on start and grows
            // it to full size.
            ChipsRewardedLabel.SetActive(false);
            ChipsRewardedLabel.SetLocalScale(Vector3.zero);
            NextRewardLabel.UpdateGameDataParams(DailyRewardInfo.NextCalendarReward.FirstDay, DailyRewardInfo.NextCalendarReward.Reward);

            foreach (var calendarDay in calendarDayRewards)
            {
                // All days start disabled; OnUpdateDayConsecutiveLoginDays re-enables them one by
                // one as the counter passes them.
                calendarDay.EnableCalendar(false);
            }
        }

        private void StartAnimatingText()
        {
            // Counts the day label from 0 to ConsecutiveLoginDays over 1.5 s while growing it to
            // 1.3 scale, then calls the subclass hook.
            IActiveTween textAnimationTween = ConsecutiveLoginDayLabel.Tween(ANIMATION_TIME_SECONDS)
                .TweenValue(0f, DailyRewardInfo.ConsecutiveLoginDays, OnUpdateDayConsecutiveLoginDays)
                .TweenScale(GROW_LOGIN_DAYS_ANIMATION_TARGET)
                .AddCompletionHandlerAction(OnCompletedTextAnimation)
                .Start();

            // After a 0.75 s delay the chip label appears and counts 0 to ChipsRewarded over 3 s,
            // rounding each step; the chained child tween then ping-pongs its scale toward 1.3
            // after a further 4.5 s (3 × 1.5).
            IActiveTween chipRewardAnimationTween = ChipsRewardedLabel.Tween(CHIP_REWARD_ANIMATION_TIME_SECONDS)
                .TweenValue(0f, DailyRewardInfo.ChipsRewarded, (newValue) => ChipsRewardedLabel.UpdateGameDataParams(Mathf.RoundToInt(newValue)))
                .TweenScale(Vector3.one)
                .SetStartDelay(CHIP_REWARD_ANIMATION_DELAY_SECONDS)
                .SetEnableOnStart()
                .CreateChildTween(CHIP_REWARD_ANIMATION_TIME_SECONDS).TweenScale(GROW_LOGIN_DAYS_ANIMATION_TARGET).SetLoopPingLong().SetStartDelay(CHIP_REWARD_ANIMATION_TIME_SECONDS * 1.5f).Start();

            // The chain's resulting tween is destroyed when the popup disables, ending the
            // pulsing; the day counter tween is not registered here.
            RegisterDisabledEvent( chipRewardAnimationTween.Destroy );
        }

        private void OnUpdateDayConsecutiveLoginDays(float newValue)
        {
            // Example: a tweened value of 2.6 rounds to 3, the label shows 3, and the calendar day
            // whose FirstDay is 3, if any, is enabled; days after ConsecutiveLoginDays stay dark.
            int day = Mathf.RoundToInt(newValue);
            ConsecutiveLoginDayLabel.SetText(day);

            var calendarDay = calendarDayRewards.FirstOrDefault(calendarDay1 => calendarDay1.CalendarDayReward.FirstDay == day);
            if (calendarDay != null)
            {
                calendarDay.EnableCalendar(true);
            }
        }

        [EventListener]
        protected void OnReceivedDailyRewardInfo(EventReceivedDailyRewardInfo dailyRewardInfoEvent)
        {
            // Only stores the info; it takes effect on the next OnEnabled.
            DailyRewardInfo = dailyRewardInfoEvent.DailyRewardInfo;
        }
    }
}
