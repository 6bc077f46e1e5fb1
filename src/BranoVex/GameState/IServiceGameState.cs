/*
 * Exposes the current game state; the type is fully qualified because this namespace is also named
 * GameState.
 */
using CmnTools.Suice;
using BranoVex.State;

namespace BranoVex.GameState
{
    [ImplementedBy(typeof(ServiceGameState))]
    public interface IServiceGameState
    {
        BranoVex.State.GameState GameState { get; }
    }
}
