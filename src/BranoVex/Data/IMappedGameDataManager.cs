/*
 * Keeps mapped data containers by GameDataKey. RegisterDataContainer takes only the container, so
 * its key must come from the container's Key; lookups return either the interface or a requested
 * subtype.
 */
using CmnTools.Suice;
using BranoVex.Interface.Views;

namespace BranoVex.Data
{
    [ImplementedBy(typeof(MappedGameDataManager))]
    public interface IMappedGameDataManager
    {
        IMappedDataContainer GetDataContainer(GameDataKey key);

        T GetDataContainer<T>(GameDataKey key) where T : IMappedDataContainer;

        void RegisterDataContainer(IMappedDataContainer value);
    }
}
