// Stand-in for the game's server: one round at a table: boot, deal, turns on a real-time timer, bets, see,
// pack, show, side show, bots' simple moves, and the result with chips, exp and stats.
using System;
using System.Collections.Generic;
using System.Linq;
using GameServer.Handlers;
using TeenPatti.Game;
using TeenPatti.Game.Gamer;
using TeenPatti.Network.Packets;
using TeenPatti.Table;

namespace GameServer
{
    public partial class Table
    {
        private long gameId;
        private long pot, stake;
        private byte dealer;
        private Seat current, sideShowFrom, sideShowTo;
        private bool blindsOver;
        /// <summary>Bumped whenever the turn moves on, so that the timers of an older turn do nothing.</summary>
        private int turn;

        private int ActiveCount()
        {
            return Seats.Count(s => s != null && s.Active);
        }

        private Seat NextActive(Seat from)
        {
            for (var i = 1; i <= SeatCount; i++)
            {
                var s = Seats[(from.Index + i) % SeatCount];
                if (s != null && s.Active)
                {
                    return s;
                }
            }
            return null;
        }

        private Seat PreviousActive(Seat from)
        {
            for (var i = SeatCount - 1; i >= 1; i--)
            {
                var s = Seats[(from.Index + i) % SeatCount];
                if (s != null && s.Active)
                {
                    return s;
                }
            }
            return null;
        }

        private Seat Acting(Session session)
        {
            var seat = SeatOf(session);
            return gameId != 0 && seat != null && seat.Active ? seat : null;
        }

        private void StartRound()
        {
            if (!HasHumans() || gameId != 0)
            {
                return;
            }
            foreach (var s in Seats)
            {
                if (s != null && s.IsBot && SngTemplateId == 0 && s.Player.Chips < 10 * Config.boot)
                {
                    s.Player.Chips = 50 * Config.boot;
                }
            }
            Store.CannotPay(this, Seats.Where(s => s != null && !s.IsBot && s.Player.Chips < Config.boot).ToArray());
            var gamers = Seats.Where(s => s != null && s.Player.Chips >= Config.boot).ToArray();
            if (gamers.Length < 2 || !HasHumans())
            {
                State = TableState.WAITING_FOR_PLAYERS;
                return;
            }
            var deck = Hands.Deck(Type, random);
            foreach (var s in Seats.Where(s => s != null))
            {
                s.Playing = gamers.Contains(s);
                s.Folded = s.Seen = s.AskedSideShow = false;
                s.Turns = 0;
                s.Hand = s.Playing ? Hands.Deal(deck, Type) : null;
            }
            gameId = store.NextGameId();
            pot = 0;
            stake = Config.boot;
            blindsOver = false;
            dealer = NextActive(Seats[dealer] ?? gamers[0]).Index;
            State = TableState.PLAYING_GAME;
            Send(new SM_GAME_START { gameId = gameId, dealerSeat = dealer, gamersSeats = gamers.Select(s => s.Index).ToArray(), gameType = Type });
            foreach (var s in gamers)
            {
                Pay(s, Config.boot);
            }
            var game = gameId;
            server.After(Config.firstTurnDelay, () =>
            {
                if (gameId == game)
                {
                    StartTurn(NextActive(Seats[dealer]));
                }
            });
        }

        private void Pay(Seat seat, long amount)
        {
            seat.Player.Chips -= amount;
            pot += amount;
            Send(new SM_PLAYER_AT_TABLE_CHIPS_UPDATED { seatId = seat.Index, chips = seat.Player.Chips });
            // A tournament's table chips are not the player's own.
            if (!seat.IsBot && SngTemplateId == 0)
            {
                seat.Session.Send(new SM_CHIPS_UPDATED { chips = seat.Player.Chips });
            }
        }

        private static PotAction[] ToPot(Seat seat, long amount)
        {
            return new[] { new PotAction { type = PotActionType.PLAYER_TO_POT, source = seat.Index, amount = amount } };
        }

        private void StartTurn(Seat seat)
        {
            current = seat;
            seat.Turns++;
            // The client marks every player still blind as seen when the blinds end.
            if (!blindsOver && seat.Turns > Config.blindRounds)
            {
                blindsOver = true;
                Send(new SM_END_OF_BLINDS { gameId = gameId });
                foreach (var s in Seats.Where(s => s != null && s.Active && !s.Seen))
                {
                    s.Seen = true;
                    if (!s.IsBot)
                    {
                        s.Session.Send(new SM_MY_CARDS { gameId = gameId, hand = s.Hand.ToPacket() });
                    }
                }
            }
            SendTurn();
            var mine = ++turn;
            if (seat.IsBot)
            {
                server.After(settings.BotDelayMs, () =>
                {
                    if (turn == mine)
                    {
                        BotPlays(seat);
                    }
                });
            }
            else
            {
                server.After(Config.actionTime, () =>
                {
                    if (turn == mine)
                    {
                        Send(new SM_TIMED_OUT { gameId = gameId, seatId = seat.Index });
                        Fold(seat, true);
                    }
                });
            }
        }

        private void SendTurn()
        {
            var previous = PreviousActive(current);
            Send(new SM_TURN_START
            {
                gameId = gameId, currentPlayerSeat = current.Index, pot = pot, betAllowed = true,
                sideShowAllowed = ActiveCount() > 2 && current.Seen && previous.Seen,
                showAllowed = ActiveCount() == 2, currentStake = stake, serverTurnEndTime = Config.actionTime
            });
        }

        private void NextTurn(Seat after)
        {
            var next = after.Active ? NextActive(after) : NextActive(after) ?? null;
            StartTurn(next);
        }

        /// <summary>A blind player bets the stake, a seen one twice it; the limits are the ones the client's bet bar shows.</summary>
        private long MinBet(Seat seat)
        {
            return seat.Seen ? stake * 2 : stake;
        }

        private long MaxBet(Seat seat)
        {
            if (!Config.isLimited)
            {
                return Config.maxBet;
            }
            var max = Math.Min(MinBet(seat) * 2, Config.maxBet);
            return max == Config.maxBet && !seat.Seen ? max / 2 : max;
        }

        public void See(Session session)
        {
            var seat = Acting(session);
            // The client doubles its own bet limits when it sees; the turn goes on as it was.
            if (seat != null && !seat.Seen)
            {
                See(seat);
            }
        }

        private void See(Seat seat)
        {
            seat.Seen = true;
            if (!seat.IsBot)
            {
                seat.Session.Send(new SM_MY_CARDS { gameId = gameId, hand = seat.Hand.ToPacket() });
            }
            Send(new SM_PLAYER_SAW_CARDS { gameId = gameId, seatId = seat.Index },
                new SM_GAMER_STATUS_CHANGED { gameId = gameId, seatId = seat.Index, status = GamerStatus.SEEN });
        }

        public void Bet(Session session, long amount)
        {
            var seat = Acting(session);
            if (seat == current && sideShowFrom == null)
            {
                Bet(seat, amount);
            }
        }

        private void Bet(Seat seat, long amount)
        {
            amount = Math.Max(MinBet(seat), Math.Min(amount, MaxBet(seat)));
            var allIn = amount >= seat.Player.Chips;
            if (allIn)
            {
                amount = seat.Player.Chips;
                seat.Player.CountAllIn++;
            }
            stake = Math.Max(stake, seat.Seen ? amount / 2 : amount);
            turn++;
            Send(new SM_BET { gameId = gameId, seatId = seat.Index, bet = amount, allIn = allIn, potActions = ToPot(seat, amount) },
                new SM_GAMER_STATUS_CHANGED
                {
                    gameId = gameId, seatId = seat.Index,
                    status = allIn ? GamerStatus.ALL_IN : seat.Seen ? GamerStatus.CHAAL : GamerStatus.BLIND
                });
            Pay(seat, amount);
            if (allIn || pot >= Config.potLimit)
            {
                Finish(null);
            }
            else
            {
                NextTurn(seat);
            }
        }

        public void Fold(Session session)
        {
            var seat = Acting(session);
            if (seat != null && (sideShowFrom == null || seat != sideShowFrom && seat != sideShowTo))
            {
                Fold(seat, true);
            }
        }

        private void Fold(Seat seat, bool moveOn)
        {
            seat.Folded = true;
            seat.Player.CountPacked++;
            Send(new SM_FOLDED { gameId = gameId, seatId = seat.Index },
                new SM_GAMER_STATUS_CHANGED { gameId = gameId, seatId = seat.Index, status = GamerStatus.PACKED });
            if (!moveOn)
            {
                return;
            }
            if (ActiveCount() == 1)
            {
                Finish(null);
            }
            else if (seat == current)
            {
                turn++;
                NextTurn(seat);
            }
        }

        /// <summary>Only between the last two: the requester pays the bet and the better hand takes the pot.</summary>
        public void Show(Session session)
        {
            var seat = Acting(session);
            if (seat == current && sideShowFrom == null && ActiveCount() == 2)
            {
                Show(seat);
            }
        }

        private void Show(Seat seat)
        {
            turn++;
            var cost = Math.Min(MinBet(seat), seat.Player.Chips);
            Send(new SM_SHOW_REQUESTED
            {
                requestingSeatId = seat.Index, otherSeatId = NextActive(seat).Index, allIn = cost == seat.Player.Chips,
                potActions = ToPot(seat, cost)
            });
            Pay(seat, cost);
            Finish(seat);
        }

        /// <summary>Asks the previous active player (both seen, more than two playing); a bot answers at once, a player within sideShowTime.</summary>
        public void SideShow(Session session)
        {
            var seat = Acting(session);
            if (seat == current && sideShowFrom == null && ActiveCount() > 2 && seat.Seen && PreviousActive(seat).Seen)
            {
                SideShow(seat);
            }
        }

        private void SideShow(Seat seat)
        {
            var mine = ++turn;
            seat.AskedSideShow = true;
            sideShowFrom = seat;
            sideShowTo = PreviousActive(seat);
            var cost = Math.Min(MinBet(seat), seat.Player.Chips);
            Send(new SM_SIDE_SHOW_REQUESTED
            {
                gameId = gameId, fromSeatId = seat.Index, toSeatId = sideShowTo.Index, cost = cost,
                potActions = ToPot(seat, cost), sideShowTime = Config.sideShowTime
            });
            Pay(seat, cost);
            var target = sideShowTo;
            server.After(target.IsBot ? settings.BotDelayMs : Config.sideShowTime, () =>
            {
                if (turn == mine)
                {
                    SideShowAnswer(target, target.IsBot);
                }
            });
        }

        public void SideShowAnswer(Session session, bool accepted)
        {
            var seat = Acting(session);
            if (seat != null && seat == sideShowTo)
            {
                SideShowAnswer(seat, accepted);
            }
        }

        /// <summary>Accepted: both see both hands, the lower hand (the requester on a tie) packs.</summary>
        private void SideShowAnswer(Seat target, bool accepted)
        {
            var from = sideShowFrom;
            sideShowFrom = sideShowTo = null;
            turn++;
            if (!accepted)
            {
                Send(new SM_SIDE_SHOW_REJECTED { gameId = gameId, requesterSeat = from.Index, requestedSeat = target.Index });
                NextTurn(from);
                return;
            }
            var details = new SM_SIDE_SHOW_ACCEPTED_DETAILS { requesterHand = from.Hand.ToPacket(), requestedHand = target.Hand.ToPacket() };
            foreach (var s in new[] { from, target }.Where(s => !s.IsBot))
            {
                s.Session.Send(details);
            }
            var winner = from.Hand.Score > target.Hand.Score ? from : target;
            Send(new SM_SIDE_SHOW_ACCEPTED { gameId = gameId, requesterSeatId = from.Index, requestedSeatId = target.Index, winnerSeat = winner.Index });
            Fold(winner == from ? target : from, false);
            NextTurn(from);
        }

        /// <summary>
        /// Blind first; sees on its second turn; asks a seen player before it for a side show once; shows with a pair
        /// or better or after five turns; packs a seen hand below a pair with no card over ten; otherwise the lowest bet.
        /// </summary>
        private void BotPlays(Seat bot)
        {
            if (!bot.Seen && bot.Turns >= 2)
            {
                See(bot);
            }
            var strong = bot.Hand.Type != TeenPattiHandType.OTHER;
            var previous = PreviousActive(bot);
            if (bot.Player.Chips < MinBet(bot))
            {
                Fold(bot, true);
            }
            else if (ActiveCount() == 2 && (strong || bot.Turns >= 5))
            {
                Show(bot);
            }
            else if (bot.Seen && ActiveCount() > 2 && previous.Seen && !previous.IsBot && !bot.AskedSideShow)
            {
                SideShow(bot);
            }
            else if (bot.Seen && !strong && bot.Hand.Cards.Max(c => c.rank) <= BranoVex.CardGame.Model.CardRank.TEN)
            {
                Fold(bot, true);
            }
            else
            {
                Bet(bot, MinBet(bot));
            }
        }

        /// <summary>
        /// The best hand among the active seats takes the pot (shared on a tie, except that a show's requester loses
        /// a tie); then chips, exp, stats and a bonus for a big win or a flush or better, and the next round.
        /// </summary>
        private void Finish(Seat showRequester)
        {
            turn++;
            var active = Seats.Where(s => s != null && s.Active).ToList();
            var best = active.Max(s => s.Hand.Score);
            var winners = active.Where(s => s.Hand.Score == best).ToList();
            if (winners.Count == 2 && winners.Contains(showRequester))
            {
                winners.Remove(showRequester);
            }
            var share = pot / winners.Count;
            Send(new SM_GAME_FINISHED
            {
                seatHands = active.Select(s => new SeatHand { seat = s.Index, hand = s.Hand.ToPacket() }).ToArray(),
                potResults = new[]
                {
                    new PotResultPacketData
                    {
                        involvedSeats = active.Select(s => s.Index).ToArray(), winnerSeats = winners.Select(s => s.Index).ToArray(),
                        chipsInThisPot = pot
                    }
                }
            });
            var levels = Catalog.Levels().Levels;
            foreach (var s in Seats.Where(s => s != null && s.Playing))
            {
                var won = winners.Contains(s);
                var p = s.Player;
                p.GamesPlayed++;
                p.Exp += won ? 30 : 10;
                if (won)
                {
                    p.Chips += share;
                    p.PotsWon++;
                    p.BiggestPotWon = Math.Max(p.BiggestPotWon, share);
                    if (p.BiggestHand == null || p.BiggestHand.Score < s.Hand.Score)
                    {
                        p.BiggestHand = s.Hand;
                    }
                }
                Send(new SM_PLAYER_AT_TABLE_CHIPS_UPDATED { seatId = s.Index, chips = p.Chips });
                if (s.IsBot)
                {
                    continue;
                }
                var bonus = won && s.Hand.Type >= TeenPattiHandType.FLUSH ? (GameRewardType?) (int) s.Hand.Type
                    : won && share >= 10 * Config.boot ? GameRewardType.BIG_WIN : (GameRewardType?) null;
                if (bonus.HasValue)
                {
                    var chips = bonus == GameRewardType.BIG_WIN ? 0 : Config.boot * (int) s.Hand.Type;
                    p.Chips += chips;
                    s.Session.Send(new SM_GAME_BONUS { rewardType = bonus.Value, bonus = chips });
                }
                if (SngTemplateId == 0)
                {
                    s.Session.Send(new SM_CHIPS_UPDATED { chips = p.Chips });
                }
                s.Session.Send(
                    new SM_EXP_UPDATED { exp = p.Exp, lvl = levels.Last(l => l.Exp <= p.Exp).Level },
                    new SM_STATS_UPDATED { stats = Login.PlayerInfo(p).stats });
            }
            server.Write(Type + " game " + gameId + " won by " + string.Join(", ", winners.Select(s => s.Player.Name)) + " (" + pot + ")");
            gameId = 0;
            current = sideShowFrom = sideShowTo = null;
            State = TableState.STARTING_GAME;
            server.After(settings.NextRoundDelayMs, () =>
            {
                if (RoundOver != null)
                {
                    RoundOver();
                }
                if (HasHumans() && gameId == 0)
                {
                    Send(new SM_TABLE_UPDATE_INFO { tableState = State, startGameTimeMs = settings.StartDelayMs });
                    server.After(settings.StartDelayMs, StartRound);
                }
            });
        }
    }
}
