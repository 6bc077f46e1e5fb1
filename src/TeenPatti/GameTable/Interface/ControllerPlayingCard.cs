/*
 * Sets up and animates a single playing card on the table, choosing suit and face sprites from the
 * card's data. OnSetupInterface must run first, because it looks up all the elements that the
 * color, glow and sprite methods use. Face sprites are chosen in order: printed joker, then jack,
 * queen or king, and for any other card the suit sprite. DealCardAnimation builds a short tween
 * that moves the card to a destination and plays the deal sound when it starts.
 */
namespace TeenPatti.GameTable.Interface {
    using BranoVex.Interface;
    using Card = TeenPatti.GameTable.Card;
    using BranoVex.CardGame.Model;
    using System;
    using BranoVex.Interface.Element;
    using TMPro;
    using UnityEngine;
    using BranoVex.Animation.Tween;
    using BranoVex.CardGame.Interface;
    using Teenpatti.Interface.Views;
    using TeenPatti.Audio;

    public class ControllerPlayingCard : ControllerCommonPlayingCard, IControllerPlayingCard {
        class ExceptionInvalidFaceCardType : Exception {
            public ExceptionInvalidFaceCardType () {

            }
        }
        class UnhandledSuitSpriteNameException : Exception {
            public UnhandledSuitSpriteNameException () {

            }
        }

        const string SUIT_HEARTS_SPRITE_NAME = "Heart";
        const string SUIT_SPADE_SPRITE_NAME = "Spade";
        const string SUIT_DIAMOND_SPRITE_NAME = "Diamond";
        const string SUIT_CLUB_SPRITE_NAME = "Club";
        const string FACE_JACK_SPRITE_NAME = "Jack";
        const string FACE_QUEEN_SPRITE_NAME = "Queen";
        const string FACE_KING_SPRITE_NAME = "King";
        const string FACE_JOKER_SPRITE_NAME = "Joker_Face";

        IElementSprite FaceUp = null;
        IElementSprite FaceDown = null;
        IElementSprite CardGlow = null;

        readonly IServiceAudio serviceAudio;

        public ControllerPlayingCard (IGuiService guiService, IGuiView guiView, IServiceAudio serviceAudio) : base (guiService, guiView) {
            this.serviceAudio = serviceAudio;
        }

        protected override void OnSetupInterface () {
            // Red is set to RGB (175, 0, 8) on a 0–255 scale, each channel divided by 255.
            redColor = new Color (175.0f / 255.0f, 0, 8.0f / 255.0f);

            ButtonCard = View.GetElement<IElementButton> (ElementsPlayingCard.ButtonPlayingCard);
            GroupFaceUp = View.GetElement<IGuiElement> (ElementsPlayingCard.GroupFaceUp);
            GroupFaceDown = View.GetElement<IGuiElement> (ElementsPlayingCard.GroupFaceDown);
            LabelRank = View.GetElement<IElementLabel> (ElementsPlayingCard.MappedLabelRank);
            SpriteSuit = View.GetElement<IElementSprite> (ElementsPlayingCard.FrontCardSuit);
            SpriteFace = View.GetElement<IElementSprite> (ElementsPlayingCard.FrontCardFace);
            SpriteJokerBackground = View.GetElement<IElementSprite> (ElementsPlayingCard.FrontCardJoker);
            // FaceUp and FaceDown read the same element ids as GroupFaceUp and GroupFaceDown, but
            // as sprites, so their colors can be tinted.
            FaceUp = View.GetElement<IElementSprite> (ElementsPlayingCard.GroupFaceUp);
            FaceDown = View.GetElement<IElementSprite> (ElementsPlayingCard.GroupFaceDown);
            CardGlow = View.GetElement<IElementSprite> (ElementsPlayingCard.ElementCardGlow);
            // The glow starts hidden and appears only through SetGlowEffect.
            CardGlow.SetActive (false);
        }

        /// <summary>
        /// Set the card group as parent and reset all positions
        /// </summary>
        /// <param name="transform"></param>
        public override void SetParent (Transform transform) {
            base.SetParent (transform);

            // Resetting position, rotation and scale after reparenting puts the card exactly at
            // its new parent's origin, whatever transform it had before.
            View.ResetLocalPosition ();
            View.ResetLocalRotation ();
            View.ResetLocalScale ();
        }

        public void SetGlowEffect (bool status) {
            CardGlow.SetActive (status);
        }

        public void TweenSetColor (Color color) {
            // This tints both card sides and the suit and face sprites but leaves the rank label
            // alone; SetColor does the reverse, changing the label but not the sides.
            FaceUp.SetColor (color);
            FaceDown.SetColor (color);
            SpriteSuit.SetColor (color);
            SpriteFace.SetColor (color);
        }

        public Color GetColor () {
            // The face-down sprite's color is used as the card's overall color, matching what
            // TweenSetColor sets.
            return FaceDown.GetColor ();
        }

        public Color GetLabelColor () {
            return LabelRank.GetColor ();
        }

        public void SetLabelColor (Color color) {
            LabelRank.SetColorPlain (color);
        }

        public void SetColor (Color color) {
            LabelRank.SetColorPlain (color);
            SpriteSuit.SetColor (color);
            SpriteFace.SetColor (color);
        }

        public ITween DealCardAnimation (IGuiElement destination, Action OnComplete = null) {
            // Wraps the optional callback, so a null OnComplete is never invoked.
            Action OnTweenCompleted = () => {
                if (OnComplete != null) {
                    OnComplete ();
                }
            };
            // The 0.2-second tween to the destination's global transform starts after a
            // 0.05-second delay. Its start action plays the deal sound, snaps the card to its
            // parent origin and shows it, so the card stays hidden until the tween begins. The
            // tween is returned to the caller, not started here.
            ITween tween = View.Tween (0.2f)
                .TweenToGlobalTransform (destination.Transform)
                .SetActionOnStart (() => {
                    serviceAudio.PlayDealCardSound ();
                    View.SetLocalPosition (Vector3.zero);
                    View.SetActive (true);
                })
                .AddCompletionHandlerAction (OnTweenCompleted)
                .SetStartDelay (0.05f);
            return tween;
        }

        protected override string GetSuitSpriteName () {
            switch (Card.Suit) {
                case CardSuit.CLUBS: return SUIT_CLUB_SPRITE_NAME;
                case CardSuit.DIAMONDS: return SUIT_DIAMOND_SPRITE_NAME;
                case CardSuit.SPADES: return SUIT_SPADE_SPRITE_NAME;
                case CardSuit.HEARTS: return SUIT_HEARTS_SPRITE_NAME;
                // Any suit other than the four listed throws UnhandledSuitSpriteNameException.
                default: throw new UnhandledSuitSpriteNameException ();
            }
        }

        protected override string GetFaceSpriteName () {
            // A printed joker is checked before rank, so it gets the joker face whatever its rank
            // field holds.
            if (Card.IsPrintedJoker) {
                return FACE_JOKER_SPRITE_NAME;
            } else if (CardRankUtil.IsFaceCard (Card.Rank)) {
                switch (Card.Rank) {
                    case CardRank.JACK: return FACE_JACK_SPRITE_NAME;
                    case CardRank.QUEEN: return FACE_QUEEN_SPRITE_NAME;
                    case CardRank.KING: return FACE_KING_SPRITE_NAME;
                    // A rank that CardRankUtil counts as a face card but that is not jack, queen
                    // or king throws ExceptionInvalidFaceCardType.
                    default: throw new ExceptionInvalidFaceCardType ();
                }
            } else {
                // Number cards reuse the suit sprite as their face, so a seven of hearts gets
                // "Heart".
                return GetSuitSpriteName ();
            }
        }

        public override Enum GetViewName () {
            return base.GetViewName ();
        }
    }
}
