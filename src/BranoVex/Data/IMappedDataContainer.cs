/*
 * A data container that also exposes a GameDataKey, by which IMappedGameDataManager looks it up.
 */
using BranoVex.Interface.Views;

namespace BranoVex.Data
{
    
    public interface IMappedDataContainer : IDataContainer
    {
        GameDataKey Key { get; }
    }

}
