// Stand-in for Smart Localization's LanguageManager: a language is the JSON object in Resources/Localization/<lang>.txt,
// key to text; a key "[TEXTURE]Name", "[GAME_OBJECT]Name" or "[AUDIO]Name" maps Name to the Resources path of that asset.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// Keeps one loaded language as a key-to-object table: SetDefaultLanguage replaces it whole from
/// the JSON file and loads the asset for each bracket-tagged key, and each getter returns a value
/// only when the key exists with the matching type.
/// </summary>
public enum LocalizedObjectType
{
    STRING,
    GAME_OBJECT,
    AUDIO,
    TEXTURE
}

public class LocalizedObject
{
    public LocalizedObjectType ObjectType;
    public string TextValue;
    public GameObject ThisGameObject;
    public AudioClip ThisAudioClip;
    public Texture ThisTexture;
}

public class LanguageManager
{
    private static LanguageManager instance;
    private Dictionary<string, LocalizedObject> objects = new Dictionary<string, LocalizedObject>();

    public static LanguageManager Instance
    {
        get { return instance ?? (instance = new LanguageManager()); }
    }

    /// <summary>Loads the language; until then no key has a value. A missing language file throws.</summary>
    public void SetDefaultLanguage(string languageCode)
    {
        TextAsset file = Resources.Load<TextAsset>("Localization/" + languageCode);
        if (file == null)
        {
            throw new InvalidOperationException("No language file Resources/Localization/" + languageCode);
        }
        var loaded = new Dictionary<string, LocalizedObject>();
        foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, string>>(file.text))
        {
            var obj = new LocalizedObject { TextValue = pair.Value };
            string key = pair.Key;
            int end = key.StartsWith("[") ? key.IndexOf(']') : -1;
            if (end > 0)
            {
                obj.ObjectType = (LocalizedObjectType)Enum.Parse(typeof(LocalizedObjectType), key.Substring(1, end - 1));
                key = key.Substring(end + 1);
                obj.ThisGameObject = obj.ObjectType == LocalizedObjectType.GAME_OBJECT ? Resources.Load<GameObject>(pair.Value) : null;
                obj.ThisAudioClip = obj.ObjectType == LocalizedObjectType.AUDIO ? Resources.Load<AudioClip>(pair.Value) : null;
                obj.ThisTexture = obj.ObjectType == LocalizedObjectType.TEXTURE ? Resources.Load<Texture>(pair.Value) : null;
            }
            loaded[key] = obj;
        }
        objects = loaded;
    }

    public Dictionary<string, LocalizedObject> GetLocalizedObjectDataBase()
    {
        return objects;
    }

    /// <summary>Null for an unknown key.</summary>
    public string GetTextValue(string key)
    {
        return Get(key, LocalizedObjectType.STRING)?.TextValue;
    }

    public Texture GetTexture(string key)
    {
        return Get(key, LocalizedObjectType.TEXTURE)?.ThisTexture;
    }

    public GameObject GetPrefab(string key)
    {
        return Get(key, LocalizedObjectType.GAME_OBJECT)?.ThisGameObject;
    }

    public AudioClip GetAudioClip(string key)
    {
        return Get(key, LocalizedObjectType.AUDIO)?.ThisAudioClip;
    }

    private LocalizedObject Get(string key, LocalizedObjectType type)
    {
        LocalizedObject obj;
        return objects.TryGetValue(key, out obj) && obj.ObjectType == type ? obj : null;
    }
}
