/*
 * Declares the localization lookup. SetLocalization picks the language, and each typed getter
 * resolves a GameDataKey to a number, a string or a Unity texture, GameObject or audio clip.
 * ImplementedBy names LocalizationManager as the implementing type.
 */
using CmnTools.Suice;
using BranoVex.Interface.Views;
using UnityEngine;

namespace BranoVex.Localization
{
  [ImplementedBy (typeof( LocalizationManager))]
  public interface ILocalizationManager
  {
    void SetLocalization (LocalizationType localizationType);
    int GetLocalizedInt (GameDataKey key);
    long GetLocalizedLong (GameDataKey key);
    float GetLocalizedFloat (GameDataKey key);
    double GetLocalizedDouble (GameDataKey key);
    string GetLocalizedString (GameDataKey key);
    Texture GetLocalizedTexture (GameDataKey key);
    GameObject GetLocalizedGameObject (GameDataKey key);
    AudioClip GetLocalizedAudioClip (GameDataKey key);
  }
}
