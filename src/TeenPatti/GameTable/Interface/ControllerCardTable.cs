/*
 * Runs the card-table layer of the game view: five hand subviews and five bet subviews indexed by
 * seat number, the main pot label and a queue of table messages. Deals, bets, boot collection and
 * rewards become tweens or callbacks, and animation completions move the pot balance. That balance
 * is kept in DataCardTable, so later updates build on the latest value even while a counter is
 * still running. Seat 0 is the local player; seats 0 to 2 animate bets toward the left target, and
 * seats 3 and 4 toward the right. The table is wiped whenever the game table view is disabled.
 */
using System.Collections.Generic;
using System.Linq;
using CmnTools.Suice;
using BranoVex.Animation.Tween;
using BranoVex.Data;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Interface.Views;
using BranoVex.Localization;
using BranoVex.Util;
using BranoVex.Util.Extension;
using BranoVex.Util.TaskManager;
using TeenPatti.Game.Gamer;
using TeenPatti.GameTable.Queue;
using UnityEngine;
using GamerHand = TeenPatti.Game.Gamer.GamerHand;
using UnityObject = UnityEngine.Object;
using TeenPatti.GameTable.PlayerPot;
using System;

namespace TeenPatti.GameTable.Interface
{
    [Singleton]
    public class ControllerCardTable : GuiSubViewController<ControllerGameTable, IControllerCardTable>, IControllerCardTable
    {
        /// <summary>
        /// Cards per hand; the dealing loops and the card-slot list assume indices 0 to 2.
        /// </summary>
        public const int CARDS_TO_DEAL = 3;
        /// <summary>
        /// Size of the hands and playerBets arrays; every seat number passed in must be 0 to 4, or
        /// indexing throws.
        /// </summary>
        public const int MAX_PLAYERS = 5;
        public const float CARD_DEAL_ANIMATION_TIME = 0.2f;
        public const float CARD_DEAL_START_DELAY = 0.05f;
        public const float POT_UPDATE_ANIMATION_DURATION_LOW = 0.4f;
        public const float POT_UPDATE_ANIMATION_DURATION_MID = 0.6f;
        public const float POT_UPDATE_ANIMATION_DURATION_HIGH = 0.8f;
        public const float POT_UPDATE_ANIMATION_TIME_STEP = 0.01f;
        /// <summary>
        /// Number of countdown steps ShowNewGameCountdown queues, from 7 down to 1.
        /// </summary>
        private const int GAME_START_COUNTDOWN = 7;

        private readonly IProviderCardTablePlayerBet providerCardTablePlayerBet;
        private ISubViewCardTablePlayerBet[] playerBets;

        private DataCardTable dataCardTable;
        private readonly IGuiService guiService;
        private readonly IUnityTaskManager taskManager;
        private IQueueAnimation animationQueue;
        private IQueueTableMessage tableMessageQueue;

        /// <summary>
        /// The disable and destroy helpers compare each card against this field to skip a slot; it
        /// is not assigned in this class, so it holds null and those checks skip slots with no
        /// card.
        /// </summary>
        private ControllerPlayingCard emptyPlayingCard;
        private ISubViewCardTableHand[] hands;
        private ISubViewCardTableHand hand0;
        private ISubViewCardTableHand hand1;
        private ISubViewCardTableHand hand2;
        private ISubViewCardTableHand hand3;
        private ISubViewCardTableHand hand4;
        private readonly IProviderCardTableHand providerCardTableHand;
        private List<int> allPlayers = new List<int>() { 0, 1, 2, 3, 4 };
        private List<int> allOpponentPlayers = new List<int>() { 1, 2, 3, 4 };
        private List<int> allPlayerCards = new List<int>() { 0, 1, 2 };
        /// <summary>
        /// Statuses that count a seat as out of the hand; checked by IsPlayerActive.
        /// </summary>
        private GamerStatus[] inActiveStates = new GamerStatus[] { GamerStatus.PACKED, GamerStatus.TIMED_OUT };

        #region References
        private IGuiElement MainTablePotParent
        {
            get
            {
                return View.GetElement(ElementsGameTable.ElementMainTablePot);
            }
        }
        private IElementLabelCounter MainTablePotLabel
        {
            get
            {
                return View.GetElement<IElementLabelCounter>(ElementsGameTable.ElementLabelMainPotChips);
            }
        }
        private IGuiElement ElementDealAnimStart
        {
            get
            {
                return View.GetElement(ElementsGameTable.ElementDealAnimationStartPosition);
            }
        }

        private IGuiElement PlayerBetAnimationLeft
        {
            get
            {
                return View.GetElement(ElementsGameTable.ElementPlayerBetTweenToPositionLeft);
            }
        }

        private IGuiElement PlayerBetAnimationRight
        {
            get
            {
                return View.GetElement(ElementsGameTable.ElementPlayerBetTweenToPositionRight);
            }
        }

        private IElementLabel TableMessage
        {
            get
            {
                return View.GetElement<IElementLabel>(ElementsGameTable.ElementLabelMessage);
            }
        }

        private IGuiElement TableMessageParent
        {
            get
            {
                return View.GetElement<IGuiElement>(ElementsGameTable.ElementGameNotification);
            }
        }
        #endregion

        #region Constructors

        [Inject]
        public ControllerCardTable(IGuiService guiService, IQueueAnimation animationQueue,
            IUnityTaskManager taskManager, IProviderCardTableHand providerCardTableHand,
            IProviderCardTablePlayerBet providerCardTablePlayerBet, IQueueTableMessage tableMessageQueue) :
            base(guiService)
        {
            this.guiService = guiService;
            this.animationQueue = animationQueue;
            this.taskManager = taskManager;
            this.providerCardTableHand = providerCardTableHand;
            this.providerCardTablePlayerBet = providerCardTablePlayerBet;
            this.tableMessageQueue = tableMessageQueue;
        }
        #endregion

        /// <summary>
        /// DataCardTable is created here, so the pot methods rely on Initialize having run first.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            dataCardTable = new DataCardTable();
        }

        protected override void SetupInterface()
        {
            base.SetupInterface();
            // Hands and bets must be built before ClearTable, which indexes both arrays.
            SetupPlayerHandSubViews();
            SetupPlayerBetsSubViews();
            ClearTable();
            // Clears the table each time the game table view is disabled, so a reopened table
            // starts empty.
            guiService.RegisterViewOnDisabledEvent<ControllerGameTable>(new Action(ClearTable));
        }

        public void SetupPlayerBetsSubViews()
        {
            playerBets = new ISubViewCardTablePlayerBet[MAX_PLAYERS] {
                providerCardTablePlayerBet.CreatePlayerBet(View.GetSubView(ElementsGameTable.ElementPlayerBet0), animationQueue),
                providerCardTablePlayerBet.CreatePlayerBet(View.GetSubView(ElementsGameTable.ElementPlayerBet1), animationQueue),
                providerCardTablePlayerBet.CreatePlayerBet(View.GetSubView(ElementsGameTable.ElementPlayerBet2), animationQueue),
                providerCardTablePlayerBet.CreatePlayerBet(View.GetSubView(ElementsGameTable.ElementPlayerBet3), animationQueue),
                providerCardTablePlayerBet.CreatePlayerBet(View.GetSubView(ElementsGameTable.ElementPlayerBet4), animationQueue)
            };
        }

        public void SetupPlayerHandSubViews()
        {
            hand0 = providerCardTableHand.CreateHand(View.GetSubView(ElementsGameTable.ElementPlayerHand0));
            hand1 = providerCardTableHand.CreateHand(View.GetSubView(ElementsGameTable.ElementPlayerHand1));
            hand2 = providerCardTableHand.CreateHand(View.GetSubView(ElementsGameTable.ElementPlayerHand2));
            hand3 = providerCardTableHand.CreateHand(View.GetSubView(ElementsGameTable.ElementPlayerHand3));
            hand4 = providerCardTableHand.CreateHand(View.GetSubView(ElementsGameTable.ElementPlayerHand4));
            hands = new ISubViewCardTableHand[MAX_PLAYERS] { hand0, hand1, hand2, hand3, hand4 };
        }

        /// <summary>
        /// Deals round by round: every seat gets card 0, then card 1, then card 2, each adding one
        /// tween to the animation queue in that order. With seats 0 and 3 the order is 0/0, 3/0,
        /// 0/1, 3/1, 0/2, 3/2. Existing cards are disabled first, and each hand is told whether its
        /// seat is the local player.
        /// </summary>
        public void DealCards(ISeatData[] seatData)
        {
            DisableCardsInFrontOfAllPlayers();
            for (int iCard = 0; iCard < CARDS_TO_DEAL; iCard++)
            {
                foreach (ISeatData data in seatData)
                {
                    int seatNumber = data.SeatNumber;
                    ITween tween = hands[seatNumber].DealCard(iCard, data.GetCard(iCard), ElementDealAnimStart, IsMyPlayer(seatNumber));
                    animationQueue.Add(tween);
                }
            }
        }

        /// <summary>
        /// Rebuilds cards from seat data without queueing tweens, only for opponents who are
        /// neither packed nor timed out; the local seat and inactive seats stay empty after the
        /// initial clear.
        /// </summary>
        public void SetupCardsInFrontOfPlayers(ISeatData[] seatData)
        {
            DisableCardsInFrontOfAllPlayers();
            foreach (ISeatData data in seatData)
            {
                int seatNumber = data.SeatNumber;
                if (!IsMyPlayer(seatNumber) && IsPlayerActive(data))
                {
                    for (int iCard = 0; iCard < CARDS_TO_DEAL; iCard++)
                    {
                        hands[seatNumber].SetupCardInFrontOfPlayer(iCard, data.GetCard(iCard), true, ElementDealAnimStart);
                    }
                }
            }
        }
        public void DisableCardsInFrontOfAllPlayers()
        {
            allPlayers.ForEach(DisableCardsInFrontOfPlayer);
        }


        public void DisableCardsInFrontOfPlayer(int seatNumber)
        {
            allPlayerCards.ForEach(cardNumber =>
            DisableCardInFrontOfPlayer(seatNumber, cardNumber));
        }

        /// <summary>
        /// Disables one slot; DestroyCardInFrontOfPlayer makes the same check but calls Destroy
        /// instead.
        /// </summary>
        public void DisableCardInFrontOfPlayer(int seatNumber, int cardNumber)
        {
            IControllerPlayingCard card = hands[seatNumber].GetCard(cardNumber);
            if (card != emptyPlayingCard)
            {
                card.Disable();
            }
        }

        public void DestroyCardsInFrontOfAllPlayers()
        {
            allPlayers.ForEach(DestroyCardsInFrontOfPlayer);
        }

        public void DestroyCardsInFrontOfPlayer(int seatNumber)
        {
            allPlayerCards.ForEach(cardNumber =>
            DestroyCardInFrontOfPlayer(seatNumber, cardNumber));
        }

        public void DestroyCardInFrontOfPlayer(int seatNumber, int cardNumber)
        {
            IControllerPlayingCard card = hands[seatNumber].GetCard(cardNumber);
            if (card != emptyPlayingCard)
            {
                card.Destroy();
            }
        }

        public void DisableBetsInFrontOfAllPlayers()
        {
            // Hides every seat's bet subview; ToList copies the array only to reach ForEach.
            playerBets.ToList().ForEach(bet => bet.Enable(false));
        }

        public void SetMainPotStatus(bool status)
        {
            MainTablePotParent.SetActive(status);
        }

        /// <summary>
        /// Stores the new balance before animating, so callbacks that fire later read the latest
        /// total. The label counts from the previous stored value to the new one, and its
        /// completion writes the final text only if the pot is still shown and no newer update has
        /// replaced the balance. For 500 then 800 in quick succession, the first counter's callback
        /// sees 800, not 500, and leaves the label alone. If the pot is hidden, only the stored
        /// balance changes.
        /// </summary>
        public void UpdateMainPot(long updatedValue)
        {
            long currentValue = dataCardTable.MainPotBalance;
            dataCardTable.MainPotBalance = updatedValue;
            if (IsMainPotActive())
            {
                Debug.Log($"#reward mainpot current: {currentValue}, updated: , diff:{updatedValue - currentValue}");
                float duration = GetMainPotAnimationDuration(updatedValue - currentValue);
                MainTablePotLabel.UpdateCounter(currentValue, updatedValue, duration, POT_UPDATE_ANIMATION_TIME_STEP,
                () =>
                {
                    if (IsMainPotActive() && dataCardTable.MainPotBalance == updatedValue)
                    {
                        MainTablePotLabel.SetText(updatedValue.Balancify());
                    }
                });
            }
        }

        private bool IsMainPotActive()
        {
            return Enabled && MainTablePotLabel.IsActive;
        }

        /// <summary>
        /// Larger changes animate longer: a difference of 500 gives 0.4, 5000 gives 0.6 and 20000
        /// gives 0.8. Negative differences, as when a reward drains the pot, fall to the low
        /// duration.
        /// </summary>
        private float GetMainPotAnimationDuration(long value)
        {
            if (value > 10000)
            {
                return POT_UPDATE_ANIMATION_DURATION_HIGH;
            }
            if (value > 1000)
            {
                return POT_UPDATE_ANIMATION_DURATION_MID;
            }
            return POT_UPDATE_ANIMATION_DURATION_LOW;
        }

        /// <summary>
        /// Sets the balance and label at once, with no counting animation.
        /// </summary>
        public void UpdateMainPotWithoutAnim(long targetValue)
        {
            dataCardTable.MainPotBalance = targetValue;
            if (IsMainPotActive())
            {
                MainTablePotLabel.SetText(targetValue.Balancify());
            }
        }

        /// <summary>
        /// Plays a boot bet for each seat, but only the callback for the first seat in the array
        /// fills the pot. It sets the pot to boot times seat count (4 seats at 100 gives 400) and
        /// queues the collecting-boot message; the other callbacks do nothing. An empty array plays
        /// nothing.
        /// </summary>
        public void ShowActivePlayersBootBet(ISeatData[] seats, long betAmount)
        {
            seats.ToList().ForEach(seat =>
            {
                ShowPlayerBootBet(seat.SeatNumber, betAmount,
                () =>
                {
                    if (seats[0].SeatNumber == seat.SeatNumber)
                    {
                        MainTablePotParent.SetActive(true);
                        UpdateMainPot(betAmount * seats.Count());
                        ShowTableMessage(GameDataKeyHelper.ToLocalizationText(GameDataKey.ViewGameTable_CollectingBoot));
                    }
                });
            });
        }

        private void ShowPlayerBootBet(int seatNumber, long betAmount, Action onComplete = null)
        {
            playerBets[seatNumber].ShowPlayerBootBet(betAmount, MainTablePotLabel.Transform, onComplete);
        }

        public void ShowPlayerBet(int seatNumber, long betAmount)
        {
            Transform transform = seatNumber <= 2 ? PlayerBetAnimationLeft.Transform : PlayerBetAnimationRight.Transform;
            // The pot grows only when this bet's animation completes, adding to the balance
            // current at that moment, so overlapping bets all count: pot 300 with two bets of 50
            // finishing in turn gives 350, then 400.
            Action onComplete = () => { UpdateMainPot(dataCardTable.MainPotBalance + betAmount); };
            playerBets[seatNumber].ShowPlayerBet(seatNumber, betAmount, transform, onComplete);
        }

        /// <summary>
        /// Zeroes the stored balance so the next UpdateMainPot counts up from 0.
        /// </summary>
        public void DisableMainPot()
        {
            dataCardTable.MainPotBalance = 0;
            SetMainPotStatus(false);
        }

        /// <summary>
        /// Captures the pot at call time. When the animation starts, the winner's cards are
        /// disabled and the pot drops by the win (pot 1000, win 600 leaves 400), or the pot is
        /// disabled if the win takes all of it. On completion of a full-pot win, a task clears bets
        /// and pot after 3000, while the caller's OnComplete runs right away. Returns the winner's
        /// bet tween.
        /// </summary>
        public ITween RewardPlayer(int seatNumber, long winningAmount, Action OnStart = null, Action OnComplete = null)
        {
            long potAmount = dataCardTable.MainPotBalance;
            UnityEngine.Debug.Log($"#reward Seat:{seatNumber} amount: {winningAmount} potBalance:{dataCardTable.MainPotBalance}");
            Action onStart = () =>
            {
                OnStart?.Invoke();
                DisableCardsInFrontOfPlayer(seatNumber);
                if (winningAmount != potAmount)
                {
                    UpdateMainPot(potAmount - winningAmount);
                }
                else
                {
                    DisableMainPot();
                }
            };
            Action onComplete = () =>
            {
                if (winningAmount == potAmount)
                {
                    taskManager.AddTask(() =>
                    {
                        DisableBetsInFrontOfAllPlayers();
                        DisableMainPot();
                    }, 3000);
                }

                OnComplete?.Invoke();
            };
            return playerBets[seatNumber].RewardPlayer(winningAmount, potAmount, PlayerBetAnimationLeft, onStart, onComplete);
        }
        /// <summary>
        /// Queues the message only once the game table view is enabled, reading the message label
        /// and parent at that moment.
        /// </summary>
        public void ShowTableMessage(ILocalizationText text, long messageDuration = 2000, long expireDelay = 0)
        {
            guiService.ExecuteWhenViewIsEnabled<ControllerGameTable>(
            () =>
            tableMessageQueue.Add(new TableMessageData
            {
                Text = text,
                Label = TableMessage,
                Parent = TableMessageParent,
                MessageDurationMS = messageDuration,
                ExpireDelay = expireDelay
            })
            );
        }

        public void ClearGameTableMessages()
        {
            tableMessageQueue.Clear();
        }

        /// <summary>
        /// Queues seven messages, 7 down to 1, each with a duration of 1000 and an expire delay
        /// growing by 1000 per step: 7 gets 1000, 6 gets 2000, and 1 gets 7000.
        /// </summary>
        public void ShowNewGameCountdown()
        {
            for (int i = GAME_START_COUNTDOWN; i > 0; i--)
            {
                ShowTableMessage(new LocalizationText(GameDataKey.GameTable_GameStarts_Message, i),
                1000, (GAME_START_COUNTDOWN - i + 1) * 1000);
            }
        }

        /// <summary>
        /// Resets cards, bets and pot, and drops any queued animations and messages.
        /// </summary>
        public void ClearTable()
        {
            DisableCardsInFrontOfAllPlayers();
            DisableBetsInFrontOfAllPlayers();
            DisableMainPot();
            animationQueue.Clear();
            tableMessageQueue.Clear();
        }

        private bool IsPlayerActive(ISeatData seat)
        {
            foreach (var state in inActiveStates)
            {
                if (seat.PlayerStatus == state)
                {
                    return false;
                }
            }
            return true;
        }

        public bool IsMyPlayer(int seatNumber)
        {
            return seatNumber == 0;
        }

        /// <summary>
        /// Animates the tip from the seat's bet spot toward the deal start position, without
        /// touching the pot.
        /// </summary>
        public void OnTipDealer(int seatNumber, int tipAmount)
        {
            playerBets[seatNumber].ShowPlayerBet(seatNumber, tipAmount, ElementDealAnimStart.Transform, null);
        }

        #region Implementation of IGuiViewController
        public override Enum GetViewName()
        {
            return ElementsGameTable.ElementCardTable;
        }
        #endregion
    }
}
