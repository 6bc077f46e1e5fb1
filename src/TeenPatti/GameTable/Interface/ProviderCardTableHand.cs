/*
 * Builds and drives the three-card hand shown in front of a player at the table.
 * ProviderCardTableHand creates a new SubViewCardTableHand on each call and binds it to the given
 * view. The subview keeps one card controller per slot, reusing the one already set or cloning one
 * from the pool. DealCard animates a face-down card to its slot element; when it lands, the card
 * is either disabled or handed to SetupCardInFrontOfPlayer, which places it at the slot's position
 * and rotation.
 */
using CmnTools.Suice;
using BranoVex.Interface;
using BranoVex.Interface.Element;
using BranoVex.Animation.Tween;
using BranoVex.CardGame.Model;
using TeenPatti.GameTable.PlayingCard;

namespace TeenPatti.GameTable.Interface
{
    [Singleton]
    public class ProviderCardTableHand : IProviderCardTableHand
    {
        private readonly IGuiService guiService;
        private readonly IPoolManagerPlayingCard poolManagerPlayingCard;

        [Inject]
        public ProviderCardTableHand(IGuiService guiService, IPoolManagerPlayingCard poolManagerPlayingCard)
        {
            this.guiService = guiService;
            this.poolManagerPlayingCard = poolManagerPlayingCard;
        }

        /// <summary>
        /// Each call returns a new subview; the singleton provider only supplies the shared
        /// services.
        /// </summary>
        public ISubViewCardTableHand CreateHand(IGuiView guiView)
        {
            var subview = new SubViewCardTableHand(guiService, poolManagerPlayingCard);
            subview.SetView(guiView);
            return subview;
        }
    }

    public class SubViewCardTableHand : GuiMappedSubviewController, ISubViewCardTableHand
    {
        private readonly IPoolManagerPlayingCard poolManagerPlayingCard;
        private IControllerPlayingCard[] handCards;
        /// <summary>
        /// Slot elements used as targets for the deal animation and for final placement; the index
        /// equals the card number.
        /// </summary>
        public IGuiElement[] handCardElements;

        private IGuiElement HandCard0 { get { return View.GetElement(ElementsPlayerHand.ElementHandCard0); } }
        private IGuiElement HandCard1 { get { return View.GetElement(ElementsPlayerHand.ElementHandCard1); } }
        private IGuiElement HandCard2 { get { return View.GetElement(ElementsPlayerHand.ElementHandCard2); } }

        /// <summary>
        /// Applied both to the slot elements and to every card controller placed by ResetCard.
        /// </summary>
        private static readonly UnityEngine.Vector3 CARDS_SCALE = new UnityEngine.Vector3(0.18f, 0.15f, 1.0f);

        public SubViewCardTableHand(IGuiService guiService, IPoolManagerPlayingCard poolManagerPlayingCard) : base(guiService)
        {
            this.poolManagerPlayingCard = poolManagerPlayingCard;
        }

        protected override void SetupInterface()
        {
			base.SetupInterface();
			// Exactly three slots, so card numbers outside 0 to 2 throw in SetCard, GetCard and
			// GetCardElement.
			handCards = new IControllerPlayingCard[3];
			handCardElements = new IGuiElement[] { HandCard0, HandCard1, HandCard2 };
			System.Array.ForEach(handCardElements, element =>
			{
				element.SetLocalScale(CARDS_SCALE);
			});
        }

        public void SetCard(int cardNumber, IControllerPlayingCard card)
        {
            handCards[cardNumber] = card;
        }

        public void SetHand(IControllerPlayingCard card0, IControllerPlayingCard card1, IControllerPlayingCard card2)
        {
            SetCard(0, card0);
            SetCard(1, card1);
            SetCard(2, card2);
        }

        public IControllerPlayingCard GetCard(int cardNumber)
        {
            return handCards[cardNumber];
        }

        public IGuiElement GetCardElement(int cardNumber)
        {
            return handCardElements[cardNumber];
        }

        /// <summary>
        /// Reuses the slot's controller, or a pooled clone if the slot is empty, then resets it
        /// under dealAnimationPosition and stores it before animating. With disableOnComplete the
        /// card is hidden when it lands; otherwise it is hidden and then rebuilt face down (isBlind
        /// true) at the slot with the given card data. The tween is returned for the caller to run.
        /// </summary>
        public ITween DealCard(int cardNumber, ICard card, IGuiElement dealAnimationPosition, bool disableOnComplete = false)
        {
            var playingCard = GetCard(cardNumber);
            var controller = playingCard ?? GetNewCard();
            ResetCard(controller, dealAnimationPosition);
            controller.SetCardFaceDown();
            SetCard(cardNumber, controller);
            if (disableOnComplete)
            {
                return CreateDealAnimation(cardNumber, controller, () =>
                {
                    controller.Disable();
                });
            }
            else
            {
                return CreateDealAnimation(cardNumber, controller, () =>
                {
                    controller.Disable();
                    SetupCardInFrontOfPlayer(cardNumber, card, true, dealAnimationPosition);
                });
            }
        }

        private ITween CreateDealAnimation(int cardNumber, IControllerPlayingCard card, System.Action OnComplete = null)
        {
            var handCardElement = GetCardElement(cardNumber);
            var animation = card.DealCardAnimation(handCardElement, OnComplete);
            return animation;
        }

        /// <summary>
        /// Re-parents first, so the zero local position and the scale are applied relative to the
        /// new parent.
        /// </summary>
        private void ResetCard(IControllerPlayingCard card, IGuiElement parentElement)
        {
            card.SetParent(parentElement.Transform);
            card.View.SetLocalPosition(UnityEngine.Vector3.zero);
            card.View.ResetLocalScale();
            card.View.SetLocalScale(CARDS_SCALE);
        }

        private IControllerPlayingCard GetNewCard()
        {
            var item = poolManagerPlayingCard.CloneController();
            return item;
        }

        /// <summary>
        /// The card is parented under parentEle but copies the slot element's world position and
        /// rotation, so it lands on the slot whatever its parent. Null card data keeps the
        /// controller's previous card, and isBlind chooses face down over face up.
        /// </summary>
        public void SetupCardInFrontOfPlayer(int cardNumber, ICard cardData, bool isBlind, IGuiElement parentEle)
        {
            var playingCard = GetCard(cardNumber);
            var controller = playingCard ?? GetNewCard();
            ResetCard(controller, parentEle);
            controller.View.Transform.position = GetCardElement(cardNumber).Transform.position;
            controller.View.Transform.rotation = GetCardElement(cardNumber).Transform.rotation;
            if (cardData != null)
            {
                controller.SetCard(cardData);
            }
            SetCard(cardNumber, controller);
            if (!isBlind)
            {
                controller.SetCardFaceUp();
            }
            else
            {
                controller.SetCardFaceDown();
            }
            controller.Enable();
        }

        /// <summary>
        /// Shows or hides the whole bound view.
        /// </summary>
        public void Enable(bool status)
        {
            View.SetActive(status);
        }
    }
}
