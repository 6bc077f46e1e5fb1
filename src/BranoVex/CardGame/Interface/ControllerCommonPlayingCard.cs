using BranoVex.CardGame.Model;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using UnityEngine;

namespace BranoVex.CardGame.Interface
{
    /// <summary>
    /// Pooled card: the subclass finds the elements and names the sprites, this shows the card's
    /// rank, suit and face and turns it face up or down.
    /// </summary>
    public abstract class ControllerCommonPlayingCard : GuiPoolItemController, IControllerCommonPlayingCard
    {
        protected Color redColor;
        protected IElementButton ButtonCard;
        protected IGuiElement GroupFaceUp;
        protected IGuiElement GroupFaceDown;
        protected IElementLabel LabelRank;
        protected IElementSprite SpriteSuit;
        protected IElementSprite SpriteFace;
        protected IElementSprite SpriteJokerBackground;

        protected ControllerCommonPlayingCard(IGuiService guiService, IGuiView guiView) : base(guiService, guiView)
        {
        }

        public ICard Card { get; private set; }

        public bool IsFaceUp { get; private set; }

        protected abstract string GetSuitSpriteName();

        protected abstract string GetFaceSpriteName();

        /// <summary>
        /// Hearts and diamonds get the red rank label, the others black.
        /// </summary>
        public void SetCard(ICard card)
        {
            Card = card;
            LabelRank.SetText(CardRankUtil.GetLabel(card.Rank));
            LabelRank.SetColorPlain(card.Suit == CardSuit.HEARTS || card.Suit == CardSuit.DIAMONDS ? redColor : Color.black);
            SpriteJokerBackground.SetActive(card.IsPrintedJoker);
            if (!card.IsPrintedJoker)
            {
                SpriteSuit.SetSpriteName(GetSuitSpriteName());
            }
            SpriteFace.SetSpriteName(GetFaceSpriteName());
        }

        public void SetCardFaceUp()
        {
            SetFace(true);
        }

        public void SetCardFaceDown()
        {
            SetFace(false);
        }

        private void SetFace(bool faceUp)
        {
            IsFaceUp = faceUp;
            GroupFaceUp.SetActive(faceUp);
            GroupFaceDown.SetActive(!faceUp);
        }
    }
}
