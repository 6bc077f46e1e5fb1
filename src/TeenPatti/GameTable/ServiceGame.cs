/*
 * Turns Teen Patti server packets into table updates, and sends the local player's bets and
 * side-show replies back to the server. Most packet handlers wrap their work in
 * ExecuteWhenViewIsEnabled, so it runs against the game table and card table controllers once that
 * view is enabled, and they update per-seat flags in the table service along the way. The handlers
 * share state: gameId is set at game start or reconnect and written into every outgoing packet,
 * and the side-show sender and target seats are stored when a request arrives and read by later
 * side-show packets and by the popup. activeTurnSeatIndex lets a new turn, game or reconnect stop
 * the previous seat's timer. Bet limits, boot and timer lengths come from the game config carried
 * by table-info or config-update packets, so one of those must arrive before a game or turn is
 * handled, and Initialize must run before any reward packet.
 */
using System;
using System.Linq;

using CmnTools.Suice;

using BranoVex.Animation.Tween;
using BranoVex.Data;
using BranoVex.Interface;
using BranoVex.Interface.Views;
using BranoVex.Localization;
using BranoVex.Network;
using BranoVex.Network.Packets;
using BranoVex.Player;
using BranoVex.Util.TaskManager;

using TeenPatti.GameTable.PlayerSeat;

namespace TeenPatti.GameTable {
  [Singleton]
  public class ServiceGame : IServiceGame, InitializeDependency {
    /// <summary>
    /// Number of seat numbers OnEndOfBlinds walks, 0 through 4.
    /// </summary>
    private const int ALL_PLAYERS = 5;
    /// <summary>
    /// Sentinel held by activeTurnSeatIndex before any turn has started; CleanupActiveTurn skips
    /// the timer stop while it holds this value.
    /// </summary>
    private const int NO_ACTIVE_TURN_INDEX = -1;
    private const int POT_ACTION_MAIN_POT = -1;

    /// <summary>
    /// Raised from EventOnFolded only when the folded seat is the local player's.
    /// </summary>
    public event Action OnMyPlayerPacked;

    private readonly IGuiService guiService;
    private readonly IConnection connection;
    private readonly IPlayerService servicePlayer;
    private readonly IUnityTaskManager taskManager;
    private readonly Interface.IQueueAnimation animationQueue;
    private readonly IServiceGameTable serviceGameTable;
    private readonly Interface.IControllerSubViewGameTableTopHud gameTableTopHud;

    [Inject]
    private Interface.IControllerCardTable controllerCardTable;

    [Inject]
    private Interface.IControllerGameTable controllerGameTable;

    /// <summary>
    /// Null until an SM_TABLE_INFO or SM_GAME_CONFIG_UPDATE packet arrives; boot collection, bet
    /// limits, turn timer length and side-show resume all read it.
    /// </summary>
    private Network.Packets.TeenpattiGameConfig gameConfig;
    /// <summary>
    /// Set by StartNewGame and ResumeGame and sent with every CM_BET and CM_SIDE_SHOW_RESPONSE, so
    /// replies refer to the game most recently started or resumed.
    /// </summary>
    private long gameId;

    /// <summary>
    /// Seat whose turn timer was last started; nothing resets it after the timer stops, so a later
    /// cleanup stops that seat's timer again.
    /// </summary>
    private int activeTurnSeatIndex = NO_ACTIVE_TURN_INDEX;
    /// <summary>
    /// Pending task that closes the side-show popup when its time runs out; kept so a newer popup
    /// can cancel the earlier close.
    /// </summary>
    private Task closeSideShowPopup;
    /// <summary>
    /// Written with the sender by a side-show request or a reconnect, and read when the
    /// accepted-details packet arrives, so the two hands go to the right seats.
    /// </summary>
    private int sideShowTargetId;
    private int sideShowSenderId;
    /// <summary>
    /// Assigned only in Initialize; OnGameReward calls it without a null check.
    /// </summary>
    private Action<TeenPatti.Game.GameRewardType> onGameReward;

    [Inject]
    public ServiceGame(
        IGuiService guiService,
        IUnityTaskManager taskManager,
        Interface.IQueueAnimation animationQueue,
        IConnection connection,
        IServiceGameTable serviceGameTable,
        IPlayerService servicePlayer,
        Interface.IControllerSubViewGameTableTopHud gameTableTopHud
    ) {
      this.guiService = guiService;
      this.connection = connection;
      this.taskManager = taskManager;
      this.servicePlayer = servicePlayer;
      this.animationQueue = animationQueue;
      this.gameTableTopHud = gameTableTopHud;
      this.serviceGameTable = serviceGameTable;
    }

    public Network.Packets.TeenpattiGameConfig GameConfig {
      get { return gameConfig; }
      set { gameConfig = value; }
    }

    public Game.TeenPattiGameType ActiveGameType { get; private set; }

    public void Initialize() {
      onGameReward = (rewardType) => {
        guiService.ExecuteWhenViewIsEnabled<Interface.ControllerGameTable>(() => {
          controllerGameTable.ShowMyPlayerRewars(rewardType);
        });
      };
    }

    #region EVENTS

    [PacketListener]
    private void EventOnTipDealer(Network.Packets.SM_PLAYER_TIPPED_DEALER evt) {
      guiService.ExecuteWhenViewIsEnabled<Interface.ControllerGameTable>(() => {
        controllerGameTable.OnTipDealer(
            evt.seatIndex,
            GetDisplayName(evt.seatIndex),
            evt.amount
        );
        controllerCardTable.OnTipDealer(
          serviceGameTable.GetSeatNumberByIndex(evt.seatIndex),
          evt.amount
        );
      });
    }

    [PacketListener]
    public void EventOnShow(Network.Packets.SM_SHOW_REQUESTED packet) {
      guiService.ExecuteWhenViewIsEnabled<Interface.ControllerGameTable>(() => {
        controllerCardTable.ShowTableMessage(
          GameDataKey.TableMessage_Show.ToLocalizationText(
            GetDisplayName(packet.requestingSeatId)
          )
        );
        // The requester's timer is stopped before the bet is shown; GetBetPot throws inside this
        // callback if the packet has no BET pot action.
        controllerGameTable.StopTimerForPlayer(packet.requestingSeatId);

        Network.Packets.PotAction betPot = GetBetPot(packet.potActions);
        RequestedShow(packet.requestingSeatId, betPot, packet.allIn);
      });
    }

    [PacketListener]
    public void EventOnPlayerTimedOut(Network.Packets.SM_TIMED_OUT timedOut) {
      guiService.ExecuteWhenViewIsEnabled<Interface.ControllerGameTable>(() => {
        // The folded flag is set before the UI changes, so later lookups on this seat treat it as
        // out of the hand.
        serviceGameTable.GetGamePlayerByIndex(timedOut.seatId).IsFolded = true;
        controllerGameTable.PlayerTimedOut(timedOut.seatId);
        controllerCardTable.DisableCardsInFrontOfPlayer(
          controllerGameTable.GetSeatNumberByIndex(timedOut.seatId)
        );
      });
    }

    [PacketListener]
    public void EventOnSideShowRequest(Network.Packets.SM_SIDE_SHOW_REQUESTED packet) {
      guiService.ExecuteWhenViewIsEnabled<Interface.ControllerGameTable>(() => {
        sideShowTargetId = packet.toSeatId;
        sideShowSenderId = packet.fromSeatId;

        // Both seats get the side-show time as remaining and as total duration, so both timers
        // start full.
        controllerGameTable.StartTimerForPlayer(packet.toSeatId,
                                                packet.sideShowTime,
                                                packet.sideShowTime);
        controllerGameTable.StartTimerForPlayer(packet.fromSeatId,
                                                packet.sideShowTime,
                                                packet.sideShowTime);

        controllerCardTable.ShowTableMessage(
          GameDataKey.TableMessage_SideShow_Request.ToLocalizationText(
            GetDisplayName(packet.fromSeatId), GetDisplayName(packet.toSeatId)
          )
        );

        // The target sees the accept/decline popup instead of the sender's chips; every other
        // client sees the chips from the first BET pot action.
        if (serviceGameTable.MyPlayerSeatIndex == packet.toSeatId) {
          ShowSideShowPopup(packet.sideShowTime);
        } else {
          Network.Packets.PotAction betPot = GetBetPot(packet.potActions);
          controllerCardTable.ShowPlayerBet(
            controllerGameTable.GetSeatNumberByIndex(packet.fromSeatId),
            betPot.amount
          );
        }
      });
    }

    [PacketListener]
    public void EventOnSideShowAcceptedDetails(Network.Packets.SM_SIDE_SHOW_ACCEPTED_DETAILS packet) {
      guiService.ExecuteWhenViewIsEnabled<Interface.ControllerGameTable>(() => {
        // Depends on the seats stored by the last request or reconnect: the requester's hand goes
        // to the sender, the requested hand to the target.
        controllerGameTable.SetSideShowCards(sideShowSenderId, packet.requesterHand.cards);
        controllerGameTable.SetSideShowCards(sideShowTargetId, packet.requestedHand.cards);
      });
    }

    [PacketListener]
    public void EventOnSideShowAccepted(Network.Packets.SM_SIDE_SHOW_ACCEPTED packet) {
      // Timers and winner/loser markings change only when the local player is one of the two
      // seats; the winner message below is shown on every client at once, outside the deferred
      // callback.
      if (packet.requestedSeatId == serviceGameTable.MyPlayerSeatIndex ||
          packet.requesterSeatId == serviceGameTable.MyPlayerSeatIndex) {
        guiService.ExecuteWhenViewIsEnabled<Interface.ControllerGameTable>(() => {
          controllerGameTable.StopTimerForPlayer(packet.requestedSeatId);
          controllerGameTable.StopTimerForPlayer(packet.requesterSeatId);

          // The loser is whichever seat did not win, e.g. requested 2, requester 4, winner 2 gives
          // loser 4; if the winner matches neither seat, the requested seat is marked loser and
          // the requester winner.
          bool isRequestedSeatWinner = packet.requestedSeatId == packet.winnerSeat;
          byte loserSeat = isRequestedSeatWinner ? packet.requesterSeatId : packet.requestedSeatId;

          controllerGameTable.ShowSideShowLoser(loserSeat);
          controllerGameTable.ShowSideShowWinner(
            isRequestedSeatWinner ? packet.requestedSeatId : packet.requesterSeatId
          );

          // The byte seat is widened to int for the comparison; chat disabled here is re-enabled
          // at the next game start.
          if (serviceGameTable.MyPlayerSeatIndex == Convert.ToInt32(loserSeat)) {
            gameTableTopHud.DisableChatForSideShowLoser();
          }

        });
      }

      controllerCardTable.ShowTableMessage(
        GameDataKey.TableMessage_SideShow_Winner.ToLocalizationText(
          GetDisplayName(packet.winnerSeat)
        )
      );
    }

    [PacketListener]
    public void EventOnSideShowRejected(Network.Packets.SM_SIDE_SHOW_REJECTED packet) {
      guiService.ExecuteWhenViewIsEnabled<Interface.ControllerGameTable>(() => {
        controllerGameTable.StopTimerForPlayer(packet.requestedSeat);
        controllerGameTable.StopTimerForPlayer(packet.requesterSeat);

        controllerCardTable.ShowTableMessage(
          GameDataKey.TableMessage_SideShow_Reject.ToLocalizationText(
            GetDisplayName(packet.requestedSeat)
          )
        );
      });
    }

    [PacketListener]
    public void EventOnFolded(Network.Packets.SM_FOLDED packet) {
      guiService.ExecuteWhenViewIsEnabled<Interface.ControllerGameTable>(() => {
        serviceGameTable.GetGamePlayerByIndex(packet.seatId).IsFolded = true;

        controllerCardTable.ShowTableMessage(
          GameDataKey.TableMessage_Packed.ToLocalizationText(
            GetDisplayName(packet.seatId)
          )
        );

        controllerCardTable.DisableCardsInFrontOfPlayer(
          controllerGameTable.GetSeatNumberByIndex(packet.seatId)
        );

        // The null check lets the packet be handled when nothing is subscribed.
        if (OnMyPlayerPacked != null && packet.seatId == serviceGameTable.MyPlayerSeatIndex) {
          OnMyPlayerPacked.Invoke();
        }
      });
    }

    [PacketListener]
    public void EventOnMyCards(Network.Packets.SM_MY_CARDS packet) {
      guiService.ExecuteWhenViewIsEnabled<Interface.ControllerGameTable>(() => {
        controllerGameTable.SetMyPlayerCards(packet.hand.cards);
      });

      // The hand type is stored straight away, while the cards appear only once the view is
      // enabled.
      serviceGameTable.ActiveGameStats.CurrentHandType = packet.hand.handType;
    }

    [PacketListener]
    public void EventOnPlayerSawCards(Network.Packets.SM_PLAYER_SAW_CARDS packet) {
      guiService.ExecuteWhenViewIsEnabled<Interface.ControllerGameTable>(() => {
        controllerCardTable.ShowTableMessage(
          GameDataKey.TableMessage_SeenCard.ToLocalizationText(
            GetDisplayName(packet.seatId)
          )
        );

        serviceGameTable.GetGamePlayerByIndex(packet.seatId).IsSeen = true;
      });
    }

    [PacketListener]
    public void EventOnGamerStatusChanged(Network.Packets.SM_GAMER_STATUS_CHANGED packet) {
      guiService.ExecuteWhenViewIsEnabled<Interface.ControllerGameTable>(() => {
        // For the local player a SEEN status first passes through WAITING_FOR_SEE_RESPONSE; the
        // mapped status is then applied for every seat.
        if (packet.status == Game.Gamer.GamerStatus.SEEN &&
            serviceGameTable.IsMyPlayer(packet.seatId)) {
          controllerGameTable.UpdateStateForPlayer(TypePlayerStatus.WAITING_FOR_SEE_RESPONSE,
                                                   packet.seatId);
        }

        controllerGameTable.UpdateStateForPlayer(packet.status.ToTypePlayerStatus(),
                                                 packet.seatId);
      });
    }

    [PacketListener]
    public void EventOnSideShowEnabled(Network.Packets.SM_SIDESHOW_ENABLED packet) {
      guiService.ExecuteWhenViewIsEnabled<Interface.ControllerGameTable>(() => {
        controllerGameTable.EnableSideShow();
      });
    }

    [PacketListener]
    public void EventOnGameStart(Network.Packets.SM_GAME_START gameInfo) {
      guiService.ExecuteWhenViewIsEnabled<Interface.ControllerGameTable>(() => {
        // Clearing first stops the previous turn timer and empties the table before new cards are
        // dealt; chat comes back in case the local player lost a side show last game.
        ClearGameTable();
        gameTableTopHud.EnableChatForSideShowLoser();
        StartNewGame(gameInfo);
      });
    }

    [PacketListener]
    public void EventOnGameFinished(Network.Packets.SM_GAME_FINISHED gameFinished)
    {
      UnityEngine.Debug.Log("SM_GAME_FINSIHED: " + UnityEngine.Time.time);
      guiService.ExecuteWhenViewIsEnabled<Interface.ControllerGameTable>(() => {
        ISeatData[] seatData = gameFinished.GetSeatData();
        IPotResult[] potResults = gameFinished.GetPotResults();

        // Reward tweens are queued before the pot total and messages change; see
        // SetupRewardAnimations.
        SetupRewardAnimations(seatData, potResults);
        // The main pot shows the sum of all pot winnings, e.g. pots of 300 and 120 show 420.
        long totalWinnings = 0;
        Array.ForEach(potResults, (IPotResult pot) =>
                                      totalWinnings += pot.Winnings);
        controllerCardTable.UpdateMainPotWithoutAnim(totalWinnings);

        controllerCardTable.ClearGameTableMessages();
        bool hasIWon = false;
        // One message per winner per pot, each quoting the whole pot, not the split share; games
        // won rises at most once per game however many pots the local player takes.
        foreach (IPotResult pot in potResults) {
          foreach (byte seat in pot.PotWinners) {
            hasIWon |= serviceGameTable.IsMyPlayer(seat);
            controllerCardTable.ShowTableMessage(
              GameDataKey.TableMessage_Won.ToLocalizationText(GetDisplayName(seat), pot.Winnings)
            );
          }
        }

        if (hasIWon) {
          serviceGameTable.ActiveGameStats.GamesWon++;
        }

        // Player data is reset last, after the display names above have been read.
        serviceGameTable.ResetAllPlayersData();
      });
    }

    [PacketListener]
    public void EventOnTurnStart(Network.Packets.SM_TURN_START turnStart) {
      // Deferral and timer handling live in StartTurn, which reconnect also uses.
      StartTurn(turnStart.currentPlayerSeat, turnStart.serverTurnEndTime,
                turnStart.GetShowOptions(), turnStart.currentStake);
    }

    [PacketListener]
    public void EventOnBet(Network.Packets.SM_BET bet) {
      guiService.ExecuteWhenViewIsEnabled<Interface.ControllerGameTable>(() => {
        ILocalizationText buttonText;
        string displayName = GetDisplayName(bet.seatId);
        // The all-in message leaves out the amount; in both cases LastBet and the chips shown use
        // bet.bet.
        if (bet.allIn) {
          buttonText = GameDataKey.TableMessage_AllIn.ToLocalizationText(displayName);
        } else {
          buttonText = GameDataKey.TableMessage_Bet.ToLocalizationText(displayName, bet.bet);
        }

        serviceGameTable.GetGamePlayerByIndex(bet.seatId).LastBet = bet.bet;

        // Earlier messages are cleared so only this bet's message remains.
        controllerCardTable.ClearGameTableMessages();
        controllerCardTable.ShowTableMessage(buttonText);
        controllerCardTable.ShowPlayerBet(
          controllerGameTable.GetSeatNumberByIndex(bet.seatId),
          bet.bet
        );
      });
    }

    [PacketListener]
    private void OnGameConfigUpdated(Network.Packets.SM_GAME_CONFIG_UPDATE packet) {
      // Replaces the whole config; later turns read the new limits and timers.
      GameConfig = packet.config;
    }

    [PacketListener]
    public void OnTableInfoPacket(Network.Packets.SM_TABLE_INFO packet) {
      GameConfig = packet.config;
    }

    [PacketListener]
    public void OnGameReconnect(Network.Packets.SM_FULL_GAME_STATE evt) {
      guiService.ExecuteWhenViewIsEnabled<Interface.ControllerGameTable>(() => {
          UnityEngine.Debug.Log("#reconnect ServiceGame.SM_FULL_GAME_INFO");
          Game.Model.IFullGameInfo info = evt;
          // After clearing the table and closing any stale side-show popup, the table is rebuilt,
          // then either the side show or the turn resumes, not both.
          ClearGameTable();
          CloseSideShowPopup();
          ResumeGame(info);

          if (info.IsSideShowActive()) {
            ResumeSideShowRequest(info);
          } else {
            ResumeTurn(info);
          }
        });
    }

    [PacketListener]
    public void OnGameReward(Network.Packets.SM_GAME_BONUS packet) {
      // Throws if Initialize has not run, since the delegate is null until then.
      onGameReward(packet.rewardType);
    }

    [PacketListener]
    private void OnEndOfBlinds(Network.Packets.SM_END_OF_BLINDS packet) {
      guiService.ExecuteWhenViewIsEnabled<Interface.ControllerGameTable>(() => {
        bool isMyPlayerPlayingGame = false;

        // Every occupied, unseen, unfolded seat is marked seen, and the flag turns true when at
        // least one such seat exists, whichever seat it is; only seat number 0 also has its status
        // moved through WAITING_FOR_SEE_RESPONSE to SEEN.
        for (int i = 0; i < ALL_PLAYERS; i++) {
          IPlayerGameData playerData = serviceGameTable.GetGamePlayerByNumber(i);

          if (!playerData.IsEmpty && !playerData.IsSeen && !playerData.IsFolded) {
            isMyPlayerPlayingGame = true;
            playerData.IsSeen = true;

            if (i == 0) {
              controllerGameTable.UpdateStateForPlayer(
                                  TypePlayerStatus.WAITING_FOR_SEE_RESPONSE,
                                  playerData.SeatIndex);
              controllerGameTable.UpdateStateForPlayer(TypePlayerStatus.SEEN, playerData.SeatIndex);
            }
          }
        }

        // The blind-limit message appears only when some seat was forced to seen.
        if (isMyPlayerPlayingGame) {
          controllerCardTable.ClearGameTableMessages();
          controllerCardTable.ShowTableMessage(GameDataKey.ViewGameTable_BlindRounds_limit
                                               .ToLocalizationText());
        }
      });
    }

    #endregion EVENTS

    public void ResumeGame(Game.Model.IFullGameInfo gameInfo) {
      UnityEngine.Debug.Log("#reconnection ResumeGame GameId: " + gameId + ", NewGameId: " + gameInfo.GameId);
      // Later bets and side-show replies use the resumed game's id.
      gameId = gameInfo.GameId;

      // One entry per gamer, pairing the server status with the table seat number, so the card
      // table lays out cards by each player's state.
      ISeatData[] seats = new ISeatData[gameInfo.Gamers.Count()];
      int i = 0;
      foreach (Network.Packets.GamerInfo serverGamer in gameInfo.Gamers) {
          seats[i++] = new SeatData() {
            PlayerStatus = serverGamer.status,
            SeatNumber = (byte)controllerGameTable.GetSeatNumberByIndex(serverGamer.seatId)
          };
        UnityEngine.Debug.Log("#reconnect SeatId: " + serverGamer.seatId + " ,SeatNumber: " + seats[i - 1].SeatNumber +
            " ,GamerStatus: " + serverGamer.status);
      }

      controllerCardTable.SetupCardsInFrontOfPlayers(seats);
      controllerCardTable.SetMainPotStatus(true);
      // The pot is made visible and set to the server total without animation.
      controllerCardTable.UpdateMainPotWithoutAnim(gameInfo.TotalChipsInPot);
    }

    private void ResumeTurn(Game.Model.IFullGameInfo gameInfo) {
      UnityEngine.Debug.Log("#reconnect Current Turn SeatId: " + gameInfo.CurrentGamerSeat +
                            ", MyPlayer: " + serviceGameTable.MyPlayerSeatIndex);
      // The remaining time-out delay becomes the timer's remaining time; CreateActiveTurnSettings
      // still makes the full length at least the action time.
      StartTurn(gameInfo.CurrentGamerSeat, gameInfo.TimeOutDelay, gameInfo.GetShowOptions(), gameInfo.CurrentStake);
    }

    private void ResumeSideShowRequest(Game.Model.IFullGameInfo gameInfo) {
      // The cast throws InvalidCastException if the side-show data is of another type.
      Network.Packets.ActiveSideShowData sideShowData = (Network.Packets.ActiveSideShowData)gameInfo.SideShow;

      sideShowSenderId = sideShowData.requesterSeatId;
      sideShowTargetId = sideShowData.requestedSeatId;

      // Remaining time is the time-out delay and full length is the configured side-show time, so
      // both timers resume part way.
      controllerGameTable.StartTimerForPlayer(sideShowSenderId,
                                              gameInfo.TimeOutDelay,
                                              gameConfig.SideShowTime);
      controllerGameTable.StartTimerForPlayer(sideShowTargetId,
                                              gameInfo.TimeOutDelay,
                                              gameConfig.SideShowTime);

      // Only the target gets the popup, limited to the remaining delay.
      if (serviceGameTable.MyPlayerSeatIndex == sideShowTargetId) {
        ShowSideShowPopup(gameInfo.TimeOutDelay);
      }
    }

    public void RequestedShow(byte seatId, Network.Packets.PotAction pot, bool isAllIn) {
      controllerCardTable.ShowPlayerBet(controllerGameTable.GetSeatNumberByIndex(seatId), pot.amount);
    }

    /// <summary>
    /// Returns the first BET action, logging each action checked on the way; throws
    /// ExceptionPotActionNotFound when none exists, including for an empty array.
    /// </summary>
    private Network.Packets.PotAction GetBetPot(Network.Packets.PotAction[] pots) {
      foreach (Network.Packets.PotAction pot in pots) {
        UnityEngine.Debug.Log("#show PotAction: Type: " + pot.type + " ,Source: " + pot.source + ", Target: " + pot.target);
        if (pot.type == Network.Packets.PotAction.Type.BET) {
          return pot;
        }
      }

      throw new ExceptionPotActionNotFound();
    }

    public void StartNewGame(Game.Model.IGameInfo gameInfo) {
      // Order: every active seat is marked START_GAME, cards are dealt, then boot bets are
      // collected; the stats then clear the seen flag, count one more round and store the active
      // player count.
      gameId = gameInfo.GameId;
      foreach (byte gamer in gameInfo.GetActivePlayers()) {
        controllerGameTable.UpdateStateForPlayer(TypePlayerStatus.START_GAME, gamer);
      }

      DealCards(gameInfo);
      CollectBootBets(gameInfo);

      serviceGameTable.ActiveGameStats.HasSeenCards = false;
      serviceGameTable.ActiveGameStats.RoundOnTable++;
      serviceGameTable.ActiveGameStats.ActivePlayersPlaying = gameInfo.GetActivePlayers().Length;
    }

    private void CollectBootBets(Game.Model.IGameInfo gameInfo) {
      var seatData = new System.Collections.Generic.List<ISeatData>();

      foreach (byte gamer in gameInfo.GetActivePlayers()) {
        seatData.Add(new SeatData() {
                     SeatNumber = (byte)controllerGameTable.GetSeatNumberByIndex(gamer),
                     PlayerStatus = Game.Gamer.GamerStatus.NONE
                    });
      }

      // The boot amount comes from gameConfig.
      BootAnimationTask(seatData.ToArray(), gameConfig.Boot);
    }

    private void BootAnimationTask(ISeatData[] seatData, long bootAmount) {
      // While the animation queue still holds tweens, such as rewards from the previous game, the
      // task retries itself after 500 through the task manager; the boot bets appear only once the
      // queue is empty, so they do not overlap those tweens.
      if (!animationQueue.IsEmpty()) {
        taskManager.AddTask(() => BootAnimationTask(seatData, bootAmount), 500);
      } else {
        controllerCardTable.ShowActivePlayersBootBet(seatData, bootAmount);
      }
    }

    public void ClearGameTable() {
      // Stops the last turn timer before the cards and chips are cleared.
      CleanupActiveTurn();
      controllerCardTable.ClearTable();
    }

    private void DealCards(Game.Model.IGameInfo gameInfo) {
      var seatData = new System.Collections.Generic.List<ISeatData>();

      foreach (byte gamer in gameInfo.GetActivePlayers()) {
        // Same seat list as CollectBootBets, built separately; every active seat starts with
        // status NONE.
        seatData.Add(new SeatData() {
          SeatNumber = (byte)controllerGameTable.GetSeatNumberByIndex(gamer),
          PlayerStatus = Game.Gamer.GamerStatus.NONE
        });
      }

      controllerCardTable.DealCards(seatData.ToArray());
    }

    private void CleanupActiveTurn() {
      // Stops the timer only; the index keeps its value.
      if (activeTurnSeatIndex != NO_ACTIVE_TURN_INDEX) {
        controllerGameTable.StopTimerForPlayer(activeTurnSeatIndex);
      }
    }

    private void StartTurn(byte turnSeatIndex, long turnTimeLeftMs, Game.ShowOptions showOptions, long currentStake) {
      guiService.ExecuteWhenViewIsEnabled<Interface.ControllerGameTable>(() => {
        // Stops the previous seat's timer before this turn's settings are built, so it does not
        // keep running.
        CleanupActiveTurn();

        var activeTurnSettings = CreateActiveTurnSettings(turnSeatIndex, turnTimeLeftMs,
                                                          showOptions, currentStake);
        // The out-of-chips popup opens only on the local player's turn, when the minimum bet
        // exceeds their chips (e.g. 200 against 150) and the table service's config disables
        // all-in; the turn still starts afterwards.
        if (turnSeatIndex == serviceGameTable.MyPlayerSeatIndex &&
            activeTurnSettings.MinBet > servicePlayer.GetPlayerChips() &&
            !serviceGameTable.GameConfig.AllInEnabled) {
          guiService.OpenPopup<PopupOutOfChips.Interface.ControllerPopupOutOfChips>((c) => {
            c.UpdateIAPPackage(activeTurnSettings.MinBet);
          });
        }

        activeTurnSeatIndex = turnSeatIndex;
        controllerGameTable.StartTurn(turnSeatIndex, activeTurnSettings);
        // The raw stake is stored, not the doubled minimum a seen player must bet.
        serviceGameTable.ActiveGameStats.MinBetRequired = currentStake;

      });
    }

    private Game.Model.ActiveTurnSettings CreateActiveTurnSettings(byte seatId,
                                                                   long activeTurnTimeLeftMs,
                                                                   Game.ShowOptions showOptions,
                                                                   long currentSteak) {
      long minBet = GetMinBet(seatId, currentSteak);
      long maxBet = GetMaxBet(seatId, minBet);
      // Full timer length is the larger of time left and the action time, e.g. 8000 left with
      // action time 15000 gives 15000, so the timer starts part way; with more time left than the
      // action time, that time is also the length.
      long turnTimerDuration =
          activeTurnTimeLeftMs > gameConfig.ActionTime ? activeTurnTimeLeftMs : gameConfig.actionTime;
      return new Game.Model.ActiveTurnSettings(
        activeTurnTimeLeftMs,
        turnTimerDuration,
        showOptions,
        minBet,
        maxBet
      );
    }

    private long GetMinBet(byte seatId, long currentSteak) {
      bool seen = HasPlayerSeenCards(seatId);
      // A seen player must bet double the stake: stake 100 gives 200 seen, 100 blind.
      long minBet = seen ? currentSteak * 2 : currentSteak;
      return minBet;
    }

    private long GetMaxBet(byte seatId, long minBet) {
      // Twice minBet, capped at the configured maximum and halved for a blind player who lands on
      // the cap: with maximum 1000, blind stake 600 gives 1200, then 1000, then 500; seen stake
      // 100 gives 200, then 400.
      var maxBetMultiplier = GetMaxBetMultiplier();
      long maxBet = minBet * maxBetMultiplier;
      maxBet = maxBet > gameConfig.MaxBet ? gameConfig.MaxBet : maxBet;
      if (maxBet == gameConfig.maxBet && !HasPlayerSeenCards(seatId)) {
        maxBet /= 2;
      }

      // Unlimited tables return the configured maximum and ignore the calculation above.
      return gameConfig.IsLimited ? maxBet : gameConfig.MaxBet;
    }

    public void RequestBet(long betAmount) {
      UnityEngine.Debug.Log("#reconnect requesting bet: GameId: " + gameId + " BetAmount: " + betAmount);
      connection.SendPacket(new Network.Packets.CM_BET {
        gameId = gameId,
        amount = betAmount
      });

      int mySeat = serviceGameTable.MyPlayerSeatIndex;
      // The local timer stops as soon as the packet is sent, without waiting for the server's
      // SM_BET.
      controllerGameTable.StopTimerForPlayer(mySeat);
    }

    private void SetupRewardAnimations(ISeatData[] seatData, IPotResult[] potResults) {
      // A list copy so seat data can be looked up by seat number with Find.
      var seatData_proxy = System.Linq.Enumerable.ToList(seatData);
      // Each pot gets one tween for its first winner, queued in animationQueue, with animCallback
      // as its start callback; potResult is declared inside the loop so each callback captures its
      // own pot.
      for (int i = 0; i < System.Linq.Enumerable.Count(potResults); i++) {
        IPotResult potResult = potResults[i];
        Action animCallback = () => {};
        if (i == 0) {
          // Runs at once during setup, not when a tween starts, so all bets, cards and bet markers
          // are cleared before any reward plays.
          controllerCardTable.DisableBetsInFrontOfAllPlayers();
          controllerCardTable.DisableCardsInFrontOfAllPlayers();
          controllerGameTable.SetAllPlayerBetStatus(false);
        }

        // Only the last pot's tween hides the main pot when it starts.
        if (i == System.Linq.Enumerable.Count(potResults) - 1) {
          animCallback += () => {
            controllerCardTable.SetMainPotStatus(false);
            return;
          };
        }

        foreach (byte seatNumber in potResult.SeatsInvolved) {
          {
            // Every involved seat must appear in seatData; Find returns null otherwise and the
            // callback would throw when it runs.
            ISeatData seat =
                seatData_proxy.Find(x => x.SeatNumber == seatNumber);
            animCallback += () => {
              controllerCardTable.DisableCardsInFrontOfPlayer(seat.SeatNumber);
              controllerGameTable.SetPlayerCards(seat.SeatNumber, seat.AllCards);

              if (Array.Exists(potResult.PotWinners, (s) => s == seat.SeatNumber)) {
                UnityEngine.Debug.Log("#winning Winner seat number: " +
                                      serviceGameTable.GetSeatNumberByIndex(seat.SeatNumber));
                controllerGameTable.UpdateStateForPlayer(TypePlayerStatus.GAME_WINNER, seat.SeatNumber);

                // Winners after the first start their own tween at once instead of queuing, so a
                // split pot pays all winners together; each share uses integer division, e.g. 301
                // split two ways pays 150 each.
                if (seat.SeatNumber != potResult.PotWinners[0]) {
                  ShowPotWinnerAnimation(seat.SeatNumber, potResult.Winnings /
                                         potResult.PotWinners.Count()).Start();
                }
              } else {
                UnityEngine.Debug.Log("#winning Loser Seat Number: " +
                                      serviceGameTable.GetSeatNumberByIndex(seat.SeatNumber));
                controllerGameTable.UpdateStateForPlayer(TypePlayerStatus.GAME_LOSER, seat.SeatNumber);
              }

            };
          }
        }

        // Each pot needs at least one winner, for PotWinners[0] and for the division.
        ITween animationCompleteCallback = ShowPotWinnerAnimation(
          potResult.PotWinners[0],
          potResult.Winnings / potResult.PotWinners.Count(),
          animCallback);
        animationQueue.Add(animationCompleteCallback);
      }
    }

    private ITween ShowPotWinnerAnimation(int seatNumber, long winningAmount, Action OnStart = null,
                                          Action OnComplete = null) {
      // The seat value goes through GetSeatNumberByIndex before reaching the card table; the
      // callbacks are passed on unchanged.
      return controllerCardTable.RewardPlayer(controllerGameTable.GetSeatNumberByIndex(seatNumber),
                                              winningAmount, OnStart, OnComplete);
    }

    private void ShowSideShowPopup(long timeDuration) {
      guiService.OpenPopup<PopupSideShow.ControllerPopupSideShowRequest>((controller) => {
        controller.AcceptSideShow = AcceptSideShow;
        controller.DenySideShow = DeclineSideShow;
        controller.UpdateProfileData(serviceGameTable.GetGamePlayerByIndex((byte)sideShowSenderId));
      });

      // An earlier close task is cancelled so it cannot shut this newer popup early; the new task
      // closes it after timeDuration.
      if (closeSideShowPopup != null && !closeSideShowPopup.IsCancelled) {
        closeSideShowPopup.Cancel();
      }

      closeSideShowPopup = taskManager
        .AddTask(
          CloseSideShowPopup,
          timeDuration
        );
    }

    private void CloseSideShowPopup() {
      // Closes only when open, so the timeout and reconnect can both call it.
      if (guiService.IsPopupOpen<PopupSideShow.ControllerPopupSideShowRequest>()) {
        guiService.ClosePopup<PopupSideShow.ControllerPopupSideShowRequest>();
      }
    }

    private void DeclineSideShow() {
      SendSideShowResponse(false);
    }

    private void AcceptSideShow() {
      SendSideShowResponse(true);
    }

    private void SendSideShowResponse(bool accept) {
      // The popup's accept and deny buttons end here; the reply carries the current gameId.
      connection.SendPacket(new Network.Packets.CM_SIDE_SHOW_RESPONSE {
        accepted = accept,
        gameId = gameId
      });
    }

    private string GetDisplayName(byte seatId) {
      return serviceGameTable.GetGamePlayerByIndex(seatId).PlayerInfo.DisplayName.Data;
    }

    private bool IsSeatEmpty(byte seatId) {
      return serviceGameTable.GetGamePlayerByIndex(seatId).IsEmpty;
    }

    private bool HasPlayerSeenCards(byte seatId) {
      return serviceGameTable.GetGamePlayerByIndex(seatId).IsSeen;
    }

    public long GetMaxBetMultiplier() {
      // Fixed multiplier that GetMaxBet applies to the minimum bet.
      return 2;
    }

    /// <summary>
    /// Thrown by GetBetPot when no BET pot action is found.
    /// </summary>
    private class ExceptionPotActionNotFound : Exception {}
  }
}
