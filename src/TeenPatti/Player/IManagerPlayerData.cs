using CmnTools.Suice;
using BranoVex.Player;

namespace TeenPatti.Player
{
    /// <summary>
    /// Builds this game's player data from server packets.
    /// </summary>
    [ImplementedBy(typeof(ManagerPlayerData))]
    public interface IManagerPlayerData : ICommonManagerPlayerData
    {
    }
}
