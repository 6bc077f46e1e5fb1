/*
 * A pooled GUI item that shows an ICard and switches it between face-up and face-down.
 */
using BranoVex.CardGame.Model;
using BranoVex.Interface;

namespace BranoVex.CardGame.Interface
{
    public interface IControllerCommonPlayingCard : IGuiPoolItemController
    {
        ICard Card { get; }
        bool IsFaceUp { get; }

        void SetCardFaceDown();
        void SetCardFaceUp();
        void SetCard(ICard card);
    }
}
