/*
 * Registry from GameDataKey to its container. GameData registers containers here, and other code
 * looks them up by key, either untyped or cast to a given container type.
 */
using System;
using System.Collections.Generic;
using CmnTools.Suice;
using BranoVex.Interface.Views;

namespace BranoVex.Data
{
    [Singleton]
    public class MappedGameDataManager : IMappedGameDataManager
    {
        /// <summary>
        /// Pre-seeded so that GameDataKey.None always resolves, to a container holding an empty
        /// string.
        /// </summary>
        private readonly Dictionary<GameDataKey, IMappedDataContainer> gameData =
            new Dictionary<GameDataKey, IMappedDataContainer>
            {
                {GameDataKey.None, new MappedDataContainer<string>(GameDataKey.None, string.Empty)}
            };

        public IMappedDataContainer GetData(GameDataKey key)
        {
            IMappedDataContainer data;
            if (gameData.TryGetValue(key, out data))
            {
                return data;
            }
            // The exception type is private, so outside callers can only catch it as Exception.
            throw new GameDataKeyDoesntExistException();
        }

        public IMappedDataContainer GetDataContainer(GameDataKey key)
        {
            if (gameData.ContainsKey(key))
            {
                return gameData[key];
            }
            throw new GameDataKeyDoesntExistException();
        }

        public T GetDataContainer<T>(GameDataKey key) where T : IMappedDataContainer
        {
            // Throws InvalidCastException when the stored container is not a T.
            return (T) GetDataContainer(key);
        }

        public void RegisterDataContainer(IMappedDataContainer value)
        {
            // Overwrites any container already registered under the same key.
            gameData[value.Key] = value;
        }

        class GameDataKeyDoesntExistException : Exception
        {

        }
    }
}
