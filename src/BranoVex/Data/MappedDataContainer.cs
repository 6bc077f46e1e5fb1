/*
 * A data container that also carries the GameDataKey the manager stores it under.
 */
using BranoVex.Interface.Views;

namespace BranoVex.Data
{
    public class MappedDataContainer<T> : DataContainer<T>, IMappedDataContainer
    {
        internal MappedDataContainer(GameDataKey key, T data)
            : base(data)
        {
            Key = key;
        }

        /// <summary>
        /// Set once in the constructor; RegisterDataContainer uses it as the dictionary key.
        /// </summary>
        public GameDataKey Key { get; private set; }
    }
}
