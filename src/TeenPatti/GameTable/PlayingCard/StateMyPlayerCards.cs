/*
 * Base class for the local player's hand states. Each subclass's Execute combines the protected
 * steps here to place the hand container and to rotate, flip, tint and glow the cards. Card
 * rotations come from saved layout data chosen by UpdatePlayerCardTypes, which must run before any
 * step that rotates. Hand placement and rotation apply instantly, while colour changes tween over
 * TWEEN_TIME.
 */
using CmnTools.Diagnostics;
using BranoVex.Interface;
using BranoVex.Interface.RectTrans;
using TeenPatti.GameTable.Interface;
using TeenPatti.GameTable.Queue;
using UnityEngine;
using BranoVex.Interface.Element;

namespace TeenPatti.GameTable.PlayingCard
{
	public abstract class StateMyPlayerCards
	{
		const float TWEEN_TIME = 0.30f;
		const float SHOW_POS_Z = 0f;
		/// <summary>
		/// Z offsets that ShowCards and HideCards add to each card's base rotation.
		/// </summary>
		const float HIDE_POS_Z = 180f;
		readonly Vector3 normalScale = Vector3.one;
		readonly Vector3 shrunkScale = new Vector3 (.8f, .8f, 1f);
		/// <summary>
		/// Tint used for dimming cards and hand; colorRedDim replaces the red suit labels on dimmed
		/// face-up cards.
		/// </summary>
		readonly Color colorTint = new Vector4 (.39215686f, .39215686f, .39215686f, 1);
		readonly Color colorNormal = new Vector4 (1, 1, 1, 1);
		readonly Color colorRedDim = new Vector4 (.29411766f, 0f, 0.015686275f, 1);
		Vector3 SHOW_POS;
		Vector3 HIDE_POS;
		IQueueHandAnimation animQueue;
		readonly IGuiElement cardScale;
        readonly IGuiElement[] rotateCards;
        /// <summary>
        /// Base rotation per card; all zero until UpdatePlayerCardTypes fills it.
        /// </summary>
        readonly Vector3[] initialRotations;
        readonly ISaveRectTransform[] savedRects;
        protected readonly IControllerPlayingCard[] PlayingCards;
        IElementTexture[] handElements;

        public abstract void Execute ();

        public StateMyPlayerCards (IControllerPlayingCard[] playingCards, IGuiElement[] rotateCards, 
			ISaveRectTransform[] savedRects, IGuiElement cardScale, 
			IQueueHandAnimation animQueue, IElementTexture[] handElements)
		{
			this.cardScale = cardScale;
			this.savedRects = savedRects;
			this.rotateCards = rotateCards;
			this.animQueue = animQueue;
			PlayingCards = playingCards;
            // Sized by the card count, so rotateCards and savedRects need at least that many
            // entries.
            initialRotations = new Vector3[playingCards.Length];
            this.handElements = handElements;

			// The hand's local position at construction is the hidden spot, and 160 units higher
			// is the shown spot. For example, a hand at (0, -200, 0) shows at (0, -40, 0).
			HIDE_POS = cardScale.GetLocalPosition();
			SHOW_POS = HIDE_POS + new Vector3 (0, 160,0);
		}

        /// <summary>
        /// Reads each card's saved local rotation under the enum value's name, so each card type
        /// has its own set of rotations.
        /// </summary>
        public void UpdatePlayerCardTypes(TypePlayerCards playerCardTypes)
		{
			string typePlayerCards  = playerCardTypes.ToString();
			for(int i = 0; i < initialRotations.Length; i++) {
				initialRotations[i] = savedRects[i].GetRectData(typePlayerCards).LocalRotation;
			}
		}

		protected void GlowCards()
        {
            System.Array.ForEach(PlayingCards, (card) => card.SetGlowEffect(true));
        }
		protected void UnGlowCards()
        {
            System.Array.ForEach(PlayingCards, (card) => card.SetGlowEffect(false));
        }

		protected void ShrinkCards()
        {
        }
		protected void UnshrinkCards()
        {
        }

		protected void DimCards()
        {
            Debug.Log("#hand DimCards");
			// TweenColor replaces this starting colour with each card's current colour, so dimming
			// starts from wherever each card is.
			this.TweenColor(colorNormal, colorTint);
			TweenHandColor(colorTint);
        }
		protected void LightCards()
        {
            Debug.Log("#hand LightCards");
            this.TweenColor(colorTint, colorNormal);
			TweenHandColor(colorNormal);
        }

		protected void HideCards ()
		{
            Debug.Log("#hand HideCards TweenRotation");
            this.TweenRotation(HIDE_POS_Z);
		}
		protected void ShowCards()
        {
            Debug.Log("#hand ShowCards TweenRotation");
            this.TweenRotation(SHOW_POS_Z);
            cardScale.SetLocalPosition(SHOW_POS);
			cardScale.SetActive (true);
        }

		protected void ShowHand()
		{
            Debug.Log("#hand show hand");
            cardScale.SetLocalPosition(SHOW_POS);
			cardScale.SetActive (true);
		}

		/// <summary>
		/// Nothing slides here: the hand jumps to SHOW_POS and is activated, then onStart runs at
		/// once within the same call.
		/// </summary>
		protected void SlideShowHand(System.Action onStart = null)
        {
            Debug.Log("#hand tween hand to show: "+SHOW_POS);
            cardScale.SetLocalPosition(SHOW_POS);
			cardScale.SetActive (true);

            if(onStart != null)
            {
                onStart();
			}
		}
		protected void HideHand()
		{
            Debug.Log("#hand hide hand");
            cardScale.SetActive (false);
		}

		/// <summary>
		/// Only deactivates the hand; its position stays where it was.
		/// </summary>
		protected void SlideHideHand()
        {
            Debug.Log("#hand tween hand to hide: " + HIDE_POS);
            cardScale.SetActive(false);
        }

		void TweenPosition (float yDiff)
		{
			for (int i = 0; i < PlayingCards.Length; i++) {
				IControllerPlayingCard card = PlayingCards [i];
				if (card.Enabled) {
					Debug.Log("#hand Tweening Card Y:"+yDiff);
					card.Tween(TWEEN_TIME).TweenY(yDiff).Start();
				} else {
					Debug.LogWarning("#hand Card: "+i+" Setting Card Y:"+yDiff);
					card.SetLocalPositionY (yDiff);
				}
			}
		}

		void TweenColor (Color fromColor, Color toColor)
		{
            System.Action<IControllerPlayingCard> fn =((IControllerPlayingCard card) => {
				fromColor = card.GetColor();
				Color fromLabelColor = card.GetLabelColor();
				Color toLabelColor = GetTweenToLabelColor(card, toColor);
				System.Action<Color> fn1 = ((Color val) => 
				{
					card.TweenSetColor(val);
				});
				// Disabled cards get the final colour at once and keep their label colour
				// unchanged.
				if(card.Enabled)
				{
	                card.Tween(TWEEN_TIME).TweenColor(fromColor, toColor, fn1).Start();
					card.SetLabelColor(toLabelColor);
				}
				else
				{
					card.TweenSetColor(toColor);
				}
            });
            System.Array.ForEach(PlayingCards, fn);
		}

		/// <summary>
		/// Keeps the current label colour except when dimming a face-up diamond or heart, which
		/// gets colorRedDim. For example, a dimmed face-up heart turns dark red, while a face-down
		/// heart keeps its colour.
		/// </summary>
		Color GetTweenToLabelColor (IControllerPlayingCard playingCard, Color toColor)
		{
			Color fromLabelColor = playingCard.GetLabelColor();

			if(toColor == colorTint && playingCard.IsFaceUp
				&& playingCard.Card != null)
			{
				if(playingCard.Card.Suit == BranoVex.CardGame.Model.CardSuit.DIAMONDS ||
					playingCard.Card.Suit == BranoVex.CardGame.Model.CardSuit.HEARTS)
				{
					fromLabelColor =colorRedDim;
				}
			}
			return fromLabelColor;
		}

		/// <summary>
		/// Sets each card's rotation at once, with no tween. For example, base z 15 with zDiff 180
		/// gives z 195.
		/// </summary>
		void TweenRotation (float zDiff)
		{
            Debug.Log("#hand TweenRotation: "+zDiff);

			for (int i = 0; i < PlayingCards.Length; i++) {

                Vector3 initVec = initialRotations[i];
                rotateCards[i].SetLocalRotation(new Vector3(initVec.x, initVec.y, initVec.z + zDiff));
            }
		}

		protected void FaceUp ()
		{
            Debug.Log("#hand FaceUp");

			foreach (var playingCard in PlayingCards) {
				playingCard.SetCardFaceUp ();
			}
		}

		protected void FaceDown ()
		{
            Debug.Log("#hand FaceDown");

            foreach (var playingCard in PlayingCards) {
				playingCard.SetCardFaceDown ();
			}
		}

		void TweenHandColor (Color toColor)
		{
			//each element to tween color
            System.Action<IElementTexture> fn =((IElementTexture tex) => {
                // Each texture tweens from its own current colour, so repeated calls do not jump.
                tex.Tween(TWEEN_TIME).TweenColor(tex.GetColor(), toColor, tex.SetColor).Start();
            });
            System.Array.ForEach(handElements, fn);
        }

		void SetHandColor(Color toColor)
		{
			System.Action<IElementTexture> fn =((IElementTexture tex) => {
                tex.SetColor(toColor);
            });
			System.Array.ForEach (handElements, fn);
		}
	}
}
