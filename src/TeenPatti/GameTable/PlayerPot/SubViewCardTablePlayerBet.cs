/*
 * Animates a player's bet chip stack on the table. It shows an amount and flies the stack to a
 * destination; for winnings, it flies the stack from a destination back home. Boot bets start
 * flying at once. Regular bets first pulse the label, broadcasting EventPlayerBetStatus false when
 * the pulse starts and true when it ends, and go through the shared animation queue. Both kinds
 * disable the subview when the fly ends.
 */
using System;
using BranoVex.Animation.Tween;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Interface.Mapping;
using BranoVex.Util.Extension;
using UnityEngine;
using BranoVex.EventDispatcher;
using TeenPatti.GameTable.Interface;
using TeenPatti.GameTable.PlayerBet;

namespace TeenPatti.GameTable.PlayerPot
{

	public class SubViewCardTablePlayerBet : GuiMappedSubviewController, ISubViewCardTablePlayerBet
	{
		/// <summary>
		/// Durations in seconds: boot fly, regular bet fly (also used for the winnings return), and
		/// the pause before winnings start moving.
		/// </summary>
		public const float PLAYER_BOOT_FLY_ANIMATION_DURATION = 1f;
		public const float PLAYER_BET_FLY_ANIMATION_DURATION = 0.6f;
		public const float PLAYER_WINNING_STAY_DURATION_ON_SPAWN = 0.3f;

		private readonly IGuiService guiService;
		private readonly IQueueAnimation animationQueue;
		private readonly IGlobalEventDispatcher eventDispatcher;
		/// <summary>
		/// Scale of the bet parent when the interface was set up. Every reset and return animation
		/// restores this value.
		/// </summary>
		Vector3 OriginalScale;

		public SubViewCardTablePlayerBet (IGuiService guiService, IQueueAnimation animationQueue, IGlobalEventDispatcher eventDispatcher) : base (guiService)
		{
			this.guiService = guiService;
			this.animationQueue = animationQueue;
			this.eventDispatcher = eventDispatcher;
		}

		IGuiElement BetParent {
			get{ return View.GetElement (ElementsPlayerBet.ElementBetParent);}
		}
		IElementSprite ChipsIcon {
			get{ return View.GetElement<IElementSprite> (ElementsPlayerBet.ElementChipsIcon);}
		}
		IElementLabelCounter BetLabel {
			get{ return View.GetElement<IElementLabelCounter> (ElementsPlayerBet.ElementBetLabelCounter);}
		}

		protected override void SetupInterface ()
		{
			base.SetupInterface ();
			OriginalScale = BetParent.GetLocalScale ();
		}

		public void ShowPlayerBootBet (long betAmount, Transform destination, Action onCompleteCallback = null)
		{
			SetupPlayerBet (betAmount);
			Action onComplete = () => {
				if (onCompleteCallback != null) {
					onCompleteCallback.Invoke ();
				}
				Disable();
			};

			var timeTween = AnimatePlayerBetFly (PLAYER_BOOT_FLY_ANIMATION_DURATION, destination, onComplete);
			timeTween.Start ();
		}

		void UpdatePlayerPotWithAnim(long betAmount, long updatedValue, Action onComplete)
		{
			BetLabel.UpdateCounter(betAmount, updatedValue, PLAYER_BET_FLY_ANIMATION_DURATION, 0.01f, onComplete);

		}
		public void ShowPlayerBet (int seatNumber, long betAmount, Transform destination, Action onCompleteCallback = null)
		{
			SetupPlayerBet (betAmount);
			Action onComplete = () => {
				if (onCompleteCallback != null) {
					onCompleteCallback.Invoke ();
				}
				Disable();
			};

			var timeTween = BetPopOutEffect (seatNumber, destination, onComplete);
            animationQueue.Add(timeTween);
		}

		/// <summary>
		/// Puts the stack back at its local origin and original scale before each fly, because a
		/// previous fly left it at that fly's destination.
		/// </summary>
		void SetupPlayerBet (long betAmount)
		{
			BetParent.SetLocalPosition (Vector3.zero);
			BetParent.SetLocalScale (OriginalScale);
			BetLabel.SetText (betAmount.Balancify ());
		}

		/// <summary>
		/// Tweens the world position to the destination over the given duration. The view and stack
		/// are activated only when the tween starts, so a delayed or queued tween stays hidden
		/// until then.
		/// </summary>
		ITween AnimatePlayerBetFly(float duration, Transform destination, Action onComplete = null)
		{
			var timeTween = BetParent.Tween (duration)
				.TweenX (destination.position.x)
				.TweenY (destination.position.y)
				.TweenZ (destination.position.z)
				.AddCompletionHandlerAction (onComplete)
				.SetActionOnStart (()=>{
					View.SetActive(true);
					BetParent.SetActive(true);
				});
			return timeTween;
		}

		/// <summary>
		/// Scales the label to 1.4 times the original x and y over 0.2s, looping twice through
		/// SetLoopPingLong, and then starts the fly. The seat's status is broadcast false at the
		/// pulse start and true once the fly begins.
		/// </summary>
		ITween BetPopOutEffect(int seatNumber, Transform destination, Action onComplete = null)
		{
			return BetLabel.Tween(0.2f)
				.TweenScale(new Vector3(OriginalScale.x * 1.4f, OriginalScale.y * 1.4f, 1f))
				.SetLoopPingLong()
				.SetLoopCount(2)
				.SetActionOnStart(()=>{
					View.SetActive(true);
					BetParent.SetActive(true);
					eventDispatcher.BroadcastEvent(new EventPlayerBetStatus() {
						Status = false,
						SeatNumber = seatNumber
					});
				})
				.AddCompletionHandlerAction(()=>{
					AnimatePlayerBetFly(PLAYER_BET_FLY_ANIMATION_DURATION, destination, onComplete).Start();
					eventDispatcher.BroadcastEvent(new EventPlayerBetStatus() {
						Status = true,
						SeatNumber = seatNumber
					});
				});
		}

		/// <summary>
		/// Returns the tween unstarted, so the caller decides when it plays. Example: winningAmount
		/// 500 out of potAmount 500 counts as the last winning and resets the scale first; 200 out
		/// of 500 keeps the current scale.
		/// </summary>
		public ITween RewardPlayer (long winningAmount, long potAmount, IGuiElement destination, Action onStartCallback = null, Action onCompleteCallback = null)
		{
			SetupPlayerWinningPot (winningAmount, destination, winningAmount == potAmount);
			return AnimatePlayerWinnings (onStartCallback, onCompleteCallback);
		}

		void SetupPlayerWinningPot (long winningAmount, IGuiElement destination, bool isLastWinning)
		{
			// Hidden while it jumps to the destination, so the jump is not seen; the start action
			// reactivates it.
			BetParent.SetActive (false);
			BetLabel.SetText (winningAmount.Balancify ());
			BetParent.SetGlobalPosition(destination.GetGlobalPosition());
			if (isLastWinning) {
				BetParent.SetLocalScale(OriginalScale);
			}
		}

		/// <summary>
		/// After a 0.3s delay, tweens back to the local origin and original scale. The start
		/// callback runs before the stack and subview are made active.
		/// </summary>
		ITween AnimatePlayerWinnings (Action onStartCallback = null, Action onCompleteCallback = null)
		{
			return BetParent.Tween (PLAYER_BET_FLY_ANIMATION_DURATION)
				.TweenLocalPosition(Vector3.zero)
				.TweenScale(OriginalScale)
				.SetActionOnStart(()=>{
					if(onStartCallback != null){
						onStartCallback.Invoke();
					}
					BetParent.SetActive(true);
					Enable(true);
				})
				.SetStartDelay(PLAYER_WINNING_STAY_DURATION_ON_SPAWN)
				.AddCompletionHandlerAction(onCompleteCallback);
		}

		public void Enable (bool enable)
		{
			SetActive (enable);
		}
	}
}
