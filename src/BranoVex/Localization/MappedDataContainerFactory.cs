/*
 * Turns one entry of the language database into a typed container keyed by GameDataKey, picking
 * the value type from the entry's ObjectType; LocalizationManager registers each container it
 * returns.
 */
using System;
using BranoVex.Data;
using BranoVex.Interface.Views;
using BranoVex.Util;
using UnityEngine;

namespace BranoVex.Localization
{
    public class MappedDataContainerFactory
    {
        public IMappedDataContainer CreateMappedDataContainer(string keyStr, LocalizedObject localizedObject)
        {
            // The string key is converted to the GameDataKey enum before any branch runs.
            GameDataKey key = EnumUtil.ParseEnum<GameDataKey>(keyStr);
            IMappedDataContainer mappedDataContainer = null;

            switch (localizedObject.ObjectType)
            {
                case LocalizedObjectType.AUDIO:
                    mappedDataContainer = new MappedDataContainer<AudioClip>(key, localizedObject.ThisAudioClip);
                    break;
                case LocalizedObjectType.GAME_OBJECT:
                    mappedDataContainer = new MappedDataContainer<GameObject>(key, localizedObject.ThisGameObject);
                    break;
                case LocalizedObjectType.STRING:
                    mappedDataContainer = new MappedDataContainer<String>(key, localizedObject.TextValue);
                    break;
                case LocalizedObjectType.TEXTURE:
                    mappedDataContainer = new MappedDataContainer<Texture>(key, localizedObject.ThisTexture);
                    break;
                // Any other type is only logged, and null is returned, which
                // RegisterLocalizedValues passes on to the data manager as is.
                default:
                    Debug.LogWarning("Unhandled localized value type: " + localizedObject.ObjectType);
                    break;
            }

            return mappedDataContainer;
        }
    }
}
