using CmnTools.Suice;
using BranoVex.Interface.PoolManager;
using TeenPatti.GameTable.Interface;

namespace TeenPatti.GameTable.PlayingCard
{
    /// <summary>
    /// The pool of playing card controllers shared by the hands and HUDs.
    /// </summary>
    [ImplementedBy(typeof(PoolManagerPlayingCard))]
    public interface IPoolManagerPlayingCard : IPoolManagerItem<IControllerPlayingCard>
    {
    }
}
