/*
 * Shows the local player's hand as four pooled playing cards and switches among six
 * StateMyPlayerCards objects as the player's status changes. SetupInterface must run SetupCards
 * before SetupCardStates, because each state is built around the playingCards array. The states
 * share those cards, the rotate elements with their saved rect transforms, and the hand animation
 * queue. UpdateState maps each status to a state and executes it, except seen-type statuses, which
 * start a repeating task that waits for the animation queue to empty before turning the cards face
 * up.
 */
using System;
using System.Collections;
using BranoVex.Animation.Tween;
using CmnTools.Suice;
using TeenPatti.Network.Packets;
using BranoVex.Network.Packets;
using TeenPatti.Game;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Interface.RectTrans;
using BranoVex.CardGame.Model;
using BranoVex.Util.TaskManager;
using TeenPatti.GameTable.PlayingCard;
using TeenPatti.GameTable.Queue;
using UnityEngine;

namespace TeenPatti.GameTable.Interface
{
	[Singleton]
    public sealed class ControllerSubViewMyPlayerCards : GuiSubViewController<ControllerSubViewMyPlayerHud, IControllerSubViewMyPlayerCards>, IControllerSubViewMyPlayerCards
	{
		/// <summary>
		/// Each value indexes cardStates, so the slots filled in SetupCardStates must use these
		/// same values.
		/// </summary>
		private enum CARD_STATES
		{
			PACKED,
			SEEN,
			UNSEEN,
			WAITING_FOR_NEXT_ROUND,
			WAITING_FOR_SEE_RESPONSE,
			GAME_WON,
		}

		private readonly IPoolManagerPlayingCard poolCards;
		private readonly IQueueHandAnimation handAnimations;
		private readonly IUnityTaskManager taskManager;
		/// <summary>
		/// Game types dealt three cards; any other type arriving in SM_TABLE_INFO switches the hand
		/// to four cards.
		/// </summary>
		private TeenPattiGameType[] ThreeCardTypes;
		/// <summary>
		/// Four cards are always created; in three-card games the card at index 3 is only disabled.
		/// </summary>
		private const int TOTAL_CARDS = 4;
		private IControllerPlayingCard[] playingCards;
		private StateMyPlayerCards[] cardStates = new StateMyPlayerCards[Enum.GetValues(typeof(CARD_STATES)).Length];
		/// <summary>
		/// The state last executed; ShowCardsForSeconds returns to it after its delay.
		/// </summary>
		public StateMyPlayerCards CurrentState { get; private set; }

		private IElementTexture HandBack
		{
			get { return View.GetElement<IElementTexture>(ElementsMyPlayerHud.BackHand); }
		}

		private IElementTexture Thumb
		{
			get { return View.GetElement<IElementTexture>(ElementsMyPlayerHud.Thumb); }
		}

		/// <summary>
		/// Handle to the pending wait-then-see task, so later statuses can cancel it.
		/// </summary>
		private Task seeCardsTask;

		[Inject]
		public ControllerSubViewMyPlayerCards(IGuiService guiService, IPoolManagerPlayingCard poolCards, IQueueHandAnimation handAnimations, IUnityTaskManager taskManager) : base(guiService)
		{
			this.poolCards = poolCards;
			this.handAnimations = handAnimations;
			this.taskManager = taskManager;
		}

		public override void Initialize()
        {
            base.Initialize();
			ThreeCardTypes = new TeenPattiGameType[]
			{
				TeenPattiGameType.MUFLIS,
				TeenPattiGameType.TEENPATTI,
				TeenPattiGameType.ROYAL_TEENPATTI
			};
        }

        protected override void SetupInterface()
		{
			SetupCards();
			SetupCardStates();
            UpdatePlayerCardTypes(TypePlayerCards.Card3);
        }

		[PacketListener]
		public void OnTableInfo(SM_TABLE_INFO packet)
		{
			// The card-count switch is deferred until the game table view is enabled.
			GuiService.ExecuteWhenViewIsEnabled<ControllerGameTable>(() =>
			{
				UpdatePlayerCardTypes(IsThreeCardType(packet.gameType) ? TypePlayerCards.Card3 : TypePlayerCards.Card4);
			});
		}

		private bool IsThreeCardType(TeenPattiGameType type)
		{
			return Array.Exists(ThreeCardTypes, (TeenPattiGameType gameType) =>
			{
				return gameType == type;
			});
		}

	    /// <summary>
	    /// Every state is told the card count first, then the fourth card is enabled or disabled to
	    /// match.
	    /// </summary>
	    private void UpdatePlayerCardTypes(TypePlayerCards playerCardType)
        {
            foreach (var cardState in cardStates)
            {
                cardState.UpdatePlayerCardTypes(playerCardType);
            }
		    if (playerCardType == TypePlayerCards.Card4)
            {
                playingCards[3].Enable();
            }
		    else
		    {
                playingCards[3].Disable();
            }
        }

		public void UpdateState(TypePlayerStatus status)
		{
			Debug.Log("#hand MyPlayer cards state: " + status);
			switch (status)
			{
				case TypePlayerStatus.GAME_WINNER:
					cardStates[(int)CARD_STATES.GAME_WON].Execute();
					CurrentState = cardStates[(int)CARD_STATES.GAME_WON];
					break;
				case TypePlayerStatus.WAITING_FOR_SEE_RESPONSE:
					cardStates[(int)CARD_STATES.WAITING_FOR_SEE_RESPONSE].Execute();
					CurrentState = cardStates[(int)CARD_STATES.WAITING_FOR_SEE_RESPONSE];
					break;
				// A loser's cards are turned face up through the seen state.
				case TypePlayerStatus.GAME_LOSER:
					cardStates[(int)CARD_STATES.SEEN].Execute();
					CurrentState = cardStates[(int)CARD_STATES.SEEN];
					break;
				// These statuses do not change state at once: any earlier wait is cancelled and a
				// repeating task with interval 10 polls OnSeeCardsTask until the hand animations
				// are done.
				case TypePlayerStatus.SIDESHOW:
				case TypePlayerStatus.CHAAL:
				case TypePlayerStatus.SEEN:
					CancelSeeCardsTask();
					seeCardsTask = taskManager.AddRepetableTask(OnSeeCardsTask, 10, false);
					break;
				case TypePlayerStatus.BLIND:
				case TypePlayerStatus.START_GAME:
					cardStates[(int)CARD_STATES.UNSEEN].Execute();
					CurrentState = cardStates[(int)CARD_STATES.UNSEEN];
					break;
				case TypePlayerStatus.PACKED:
				case TypePlayerStatus.TIMED_OUT:
					CancelSeeCardsTask();
					cardStates[(int)CARD_STATES.PACKED].Execute();
					CurrentState = cardStates[(int)CARD_STATES.PACKED];
					break;
				// Clearing the hand animations also cancels a pending see task, so the cards do
				// not flip after the round ends.
				case TypePlayerStatus.WAITING_FOR_NEXT_ROUND:
				case TypePlayerStatus.WAITING_FOR_PLAYERS:
					ClearHandAnimations();
					cardStates[(int)CARD_STATES.WAITING_FOR_NEXT_ROUND].Execute();
					CurrentState = cardStates[(int)CARD_STATES.WAITING_FOR_NEXT_ROUND];
					break;
			}
		}

		private void ClearHandAnimations()
		{
			Debug.Log("#hand clear hand animations");
			CancelSeeCardsTask();
			handAnimations.Clear();
		}

		/// <summary>
		/// The handle is set to null only when it is cancelled here; a task already reported as
		/// cancelled keeps its reference.
		/// </summary>
		private void CancelSeeCardsTask()
		{
			if (seeCardsTask != null && !seeCardsTask.IsCancelled)
			{
				seeCardsTask.Cancel();
				seeCardsTask = null;
			}
		}

		/// <summary>
		/// Returning true keeps the repeating task alive; once the queue is empty, the cards switch
		/// to the seen state and returning false ends the repetition.
		/// </summary>
		private bool OnSeeCardsTask()
		{
			if (handAnimations.IsEmpty())
			{
				SeenCards();
				return false;
			}
			else
			{
				return true;
			}
		}

		private IEnumerator OnSeenCards()
		{
			while (!handAnimations.IsEmpty())
			{
				yield return new WaitForEndOfFrame();
			}
			SeenCards();
		}

		private void SeenCards()
		{
			Debug.Log("#hand SeeCards now when animation are done");
			cardStates[(int)CARD_STATES.SEEN].Execute();
			CurrentState = cardStates[(int)CARD_STATES.SEEN];
		}

		/// <summary>
		/// Turns the cards face up, and after the seconds back to the state the hand was in.
		/// </summary>
		public void ShowCardsForSeconds(float seconds)
		{
			// The state is captured before SeenCards replaces CurrentState, and the delay is
			// turned into milliseconds, so 2.5 seconds becomes 2500. The captured state is
			// restored even if UpdateState has changed the state in between.
			var previousState = CurrentState;
			SeenCards();
			taskManager.AddTask(() =>
			{
				previousState.Execute();
				CurrentState = previousState;
			}, (long)(seconds * 1000));
		}

		/// <summary>
		/// Loops over the given cards: more than four throws an index error, and fewer leave the
		/// remaining cards unchanged.
		/// </summary>
		public void SetCards(ICard[] cards)
		{
			for (int i = 0; i < cards.Length; i++)
			{
				var playingCard = playingCards[i];
				playingCard.SetCard(cards[i]);
			}
		}

		private void SetupCardStates()
		{
			// All six states receive the same card, rotate, rect, scale and animation objects.
			var cardScaleElement = View.GetElement(ElementsMyPlayerHud.CardScale);
			var rotateCards = GetRotateCards();
			var savedCardRects = GetSavedRectTransforms(rotateCards);
			IElementTexture[] normalElements = new IElementTexture[]{ HandBack, Thumb };

			cardStates[(int)CARD_STATES.SEEN] = new SeenStatePlayerCards(playingCards, rotateCards, savedCardRects, cardScaleElement, handAnimations, normalElements);
			cardStates[(int)CARD_STATES.PACKED] = new PackedStatePlayerCards(playingCards, rotateCards, savedCardRects, cardScaleElement, handAnimations, normalElements);
			cardStates[(int)CARD_STATES.UNSEEN] = new UnseenStatePlayerCards(playingCards, rotateCards, savedCardRects, cardScaleElement, handAnimations, normalElements);
			cardStates[(int)CARD_STATES.WAITING_FOR_NEXT_ROUND] = new WaitingForNextRoundStatePlayerCards(playingCards, rotateCards, savedCardRects, cardScaleElement, handAnimations, normalElements);
			cardStates[(int)CARD_STATES.WAITING_FOR_SEE_RESPONSE] = new WaitingForSEEResponse(playingCards, rotateCards, savedCardRects, cardScaleElement, handAnimations, normalElements);
			cardStates[(int)CARD_STATES.GAME_WON] = new GameWonStatePlayingCards(playingCards, rotateCards, savedCardRects, cardScaleElement, handAnimations, normalElements);
			// set default 3 cards state
			UpdatePlayerCardTypes(TypePlayerCards.Card3);
			// Starts in the waiting-for-next-round state, which also clears any hand animations.
			UpdateState(TypePlayerStatus.WAITING_FOR_NEXT_ROUND);
		}

		/// <summary>
		/// Each card is cloned from the pool, parented under its anchor, turned face down and
		/// enabled.
		/// </summary>
		private void SetupCards()
		{
			var anchors = GetCardAnchors();
			playingCards = new IControllerPlayingCard[TOTAL_CARDS];
			for (int i = 0; i < TOTAL_CARDS; i++)
			{
				var playingCard = poolCards.CloneController();
				playingCard.SetParent(anchors[i].Transform);
				playingCard.SetCardFaceDown();
				playingCard.Enable();
				playingCards[i] = playingCard;
			}
		}

		private ISaveRectTransform[] GetSavedRectTransforms(IGuiElement[] elements)
		{
			ISaveRectTransform[] rects = new ISaveRectTransform[elements.Length];
			for (int i = 0; i < elements.Length; i++)
			{
				rects[i] = elements[i].GetSaveRectTransform();
			}
			return rects;
		}

		private IGuiElement[] GetRotateCards()
		{
			IGuiElement[] elements = new IGuiElement[TOTAL_CARDS];
			elements[0] = View.GetElement(ElementsPlayerHud.CardRotate0);
			elements[1] = View.GetElement(ElementsPlayerHud.CardRotate1);
			elements[2] = View.GetElement(ElementsPlayerHud.CardRotate2);
			elements[3] = View.GetElement(ElementsPlayerHud.CardRotate3);
			return elements;
		}

		private IGuiElement[] GetCardAnchors()
		{
			IGuiElement[] elements = new IGuiElement[TOTAL_CARDS];
			elements[0] = View.GetElement(ElementsPlayerHud.CardAnchor0);
			elements[1] = View.GetElement(ElementsPlayerHud.CardAnchor1);
			elements[2] = View.GetElement(ElementsPlayerHud.CardAnchor2);
			elements[3] = View.GetElement(ElementsPlayerHud.CardAnchor3);
			return elements;
		}

        public override Enum GetViewName()
        {
            return ElementsGameTable.ElementMyPlayingCards;
        }
	}
}
