/*
 * A friend's id, name and social id, with online and in-game flags held in DataContainers.
 */
using BranoVex.Data;

namespace BranoVex.Friend
{
    public interface IFriendData
    {
        long Id { get; }
        string Name { get; }
        string FacebookId { get; }
        DataContainer<bool> Online { get; }
        DataContainer<bool> IsPlayingGame { get; }
    }
}
