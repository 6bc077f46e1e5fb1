/*
 * Base for game-data classes. Each Create method builds a keyed container whose starting value
 * comes from the localization manager for that key, registers it with the mapped game-data
 * manager, and returns it to the subclass. Because registration is keyed, the manager then hands
 * the same container to any code that looks up that key. Later changes to its Data therefore reach
 * that code's listeners.
 */
using CmnTools.Suice;
using BranoVex.Interface.Views;
using BranoVex.Localization;
using UnityEngine;

namespace BranoVex.Data
{
    public abstract class GameData
    {
        /// <summary>
        /// Protected so that subclasses can also look up containers registered elsewhere.
        /// </summary>
        protected readonly IMappedGameDataManager MappedGameDataManager;
        readonly ILocalizationManager localizationManager;

        protected GameData(IMappedGameDataManager mappedGameDataManager, ILocalizationManager localizationManager)
        {
            MappedGameDataManager = mappedGameDataManager;
            this.localizationManager = localizationManager;
        }

        protected MappedDataContainer<int> CreateIntContainer(GameDataKey key)
        {
            // The localized value becomes both the starting value and the default value of the
            // container.
            var data = new MappedDataContainer<int>(key, localizationManager.GetLocalizedInt(key));
            // Registering under a key already in use replaces the earlier container in the
            // manager.
            MappedGameDataManager.RegisterDataContainer(data);
            return data;
        }

        protected MappedDataContainer<string> CreateStringContainer(GameDataKey key)
        {
            var data = new MappedDataContainer<string>(key, localizationManager.GetLocalizedString(key));
            MappedGameDataManager.RegisterDataContainer(data);
            return data;
        }

        protected MappedDataContainer<long> CreateLongContainer(GameDataKey key)
        {
            var data = new MappedDataContainer<long>(key, localizationManager.GetLocalizedLong(key));
            MappedGameDataManager.RegisterDataContainer(data);
            return data;
        }

        protected MappedDataContainer<float> CreateFloatContainer(GameDataKey key)
        {
            var data = new MappedDataContainer<float>(key, localizationManager.GetLocalizedFloat(key));
            MappedGameDataManager.RegisterDataContainer(data);
            return data;
        }

        protected MappedDataContainer<double> CreateDoubleContainer(GameDataKey key)
        {
            var data = new MappedDataContainer<double>(key, localizationManager.GetLocalizedDouble(key));
            MappedGameDataManager.RegisterDataContainer(data);
            return data;
        }

        protected MappedDataContainer<GameObject> CreateGameObjectContainer(GameDataKey key)
        {
            var data = new MappedDataContainer<GameObject>(key, localizationManager.GetLocalizedGameObject(key));
            MappedGameDataManager.RegisterDataContainer(data);
            return data;
        }

        protected MappedDataContainer<Texture> CreateTextureContainer(GameDataKey key)
        {
            var data = new MappedDataContainer<Texture>(key, localizationManager.GetLocalizedTexture(key));
            MappedGameDataManager.RegisterDataContainer(data);
            return data;
        }
    }
}
