/*
 * Wraps the UniRate singleton for rate-the-app prompts. Initialize creates the UniRate prefab as a
 * persistent object when the config enables it, then forwards UniRate's OnPromptedForRating to
 * this class's RemindUserToRate event. When a game-state update reports LOBBY, AttemptToShowPopup
 * opens the rating popup if both UniRate and RateConditionChecker allow it. OpenRatePage and
 * RemindLater broadcast a RateUsEvent that includes the stored popup count.
 */
using System;
using CmnTools.Suice;
using BranoVex.Analytics.Events;
using BranoVex.Config;
using BranoVex.EventDispatcher;
using BranoVex.GameState.Event;
using BranoVex.Interface;
using BranoVex.Interface.Common.PopupRating;
using BranoVex.Rate;
using BranoVex.Scripts.Rate;
using BranoVex.State;
using BranoVex.Util;
using UnityEngine;
using URate = BranoVex.Unirate.UniRate;

namespace BranoVex.Unirate
{
    [Singleton]
    public class UniRateService : InitializeDependency, IServiceRate
    {
        /// <summary>
        /// The PlayerPrefs key under which the popup count is stored between sessions.
        /// </summary>
        private const string RateUsPopupCountStr = "RateUsPopupCount";

        private readonly IGuiService guiService;

        private readonly BranoVexConfig config;

        private readonly GlobalEventDispatcher eventDispatcher;

        private readonly RateConditionChecker rateConditionChecker;

        [Inject]
        public UniRateService(BranoVexConfig config, IGuiService guiService, GlobalEventDispatcher eventDispatcher,
                              RateConditionChecker rateConditionChecker)
        {
            this.config = config;
            this.guiService = guiService;
            this.eventDispatcher = eventDispatcher;
            this.rateConditionChecker = rateConditionChecker;
        }

        /// <summary>
        /// Backed by PlayerPrefs with a default of 0. For example, with 2 stored,
        /// RateUsPopupCount++ reads 2 and writes 3.
        /// </summary>
        private int RateUsPopupCount
        {
            set { PlayerPrefs.SetInt(RateUsPopupCountStr, value); }
            get { return PlayerPrefs.GetInt(RateUsPopupCountStr, 0); }
        }

        /// <summary>
        /// The prefab is created only when Enabled is true, but the subscription below is added
        /// either way.
        /// </summary>
        public void Initialize()
        {
            if (config.UniRateConfig.Enabled)
            {
                UnityHelper.InstantateDoNotDestroyObj(config.UniRateConfig.UniRatePrefab);
            }
            // Each call to Initialize adds another handler to OnPromptedForRating.
            URate.Instance.OnPromptedForRating += () =>
            {
                // Checked for null because the event has no handler until something subscribes,
                // and raising it then would throw NullReferenceException.
                if (RemindUserToRate != null)
                {
                    RemindUserToRate();
                }
            };
        }

        public void AttemptToShowPopup()
        {
            // The && operator short-circuits, so RateConditionChecker is asked only when UniRate
            // already says to prompt.
            var showPopup = URate.Instance.ShouldPromptForRating() && rateConditionChecker.ShouldShowRatePopup();
            Debug.Log("Should Show Rate Popup " + showPopup);
            if (showPopup)
            {
                // The count goes up before the popup opens, so the events that follow include this
                // showing.
                RateUsPopupCount++;
                // Records this prompt's time on UniRate, the same way RemindLater does.
                URate.Instance.lastReminded = DateTime.Now;
                guiService.OpenPopup<ControllerCommonPopupRating>();
            }
        }

        [EventListener]
        private void OnReceivedGameState(EventGameStateUpdated evt)
        {
            // Only LOBBY triggers an attempt, and it does so on every update that reports LOBBY;
            // other states are ignored.
            if (isLobbyGameState(evt.GameState))
            {
                AttemptToShowPopup();
            }
        }

        private bool isLobbyGameState(State.GameState gameState)
        {
            return gameState == State.GameState.LOBBY;
        }

        public void OpenRatePage()
        {
            // true marks that the rate page was opened; the count is the number of times the popup
            // has been shown so far.
            eventDispatcher.BroadcastEvent(new RateUsEvent(true, RateUsPopupCount));
            URate.Instance.OpenRatePage();
        }

        public void RemindLater()
        {
            // false marks a postponement, and lastReminded is then reset to the current time.
            eventDispatcher.BroadcastEvent(new RateUsEvent(false, RateUsPopupCount));
            URate.Instance.lastReminded = DateTime.Now;
        }

        /// <summary>
        /// Raised from the OnPromptedForRating handler added in Initialize.
        /// </summary>
        public event URate.OnPromptedForRatingDelegate RemindUserToRate;
    }
}
