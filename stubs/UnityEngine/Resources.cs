// Stand-in for Unity's Resources, AsyncOperation and ResourceRequest (UnityEngine): loads JSON prefabs, PNG textures and text from Engine.ResourcesPath.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal bool done;
        public bool isDone { get { return done; } }
        /// <summary>
        /// Jumps from 0 to 1 when the step completes; Unity can report values in between while
        /// loading.
        /// </summary>
        public float progress { get { return done ? 1 : 0; } }
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;
        internal virtual void Complete() { done = true; }
    }

    public sealed class ResourceRequest : AsyncOperation
    {
        internal string path;
        internal Type type;
        Object loaded;
        bool loadedSet;

        public Object asset
        {
            get
            {
                if (!loadedSet) { loaded = Resources.Load(path, type); loadedSet = true; }
                return loaded;
            }
        }
        internal override void Complete()
        {
            try
            {
                Object a = asset;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                loadedSet = true;
            }
            base.Complete();
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        /// <summary>path.json is a prefab (GameObject, or a component of its root), path.png a Texture2D/Sprite, path.txt/.bytes a TextAsset.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            Type type = systemTypeInstance ?? typeof(Object);
            string baseName = Path.Combine(Engine.ResourcesPath, path.Replace('\\', '/'));
            if (typeof(Component).IsAssignableFrom(type) || type.IsAssignableFrom(typeof(GameObject)))
            {
                GameObject prefab = (GameObject)Cached(path + ".json", baseName + ".json", f => Prefab.Build(f, path));
                if (prefab != null) return type.IsInstanceOfType(prefab) ? prefab : prefab.GetComponent(type);
            }
            if (type.IsAssignableFrom(typeof(Texture2D)))
            {
                Object t = Cached(path + ".png", baseName + ".png", f => LoadTexture(f, path));
                if (t != null) return t;
            }
            if (type == typeof(Sprite))
            {
                Texture2D tex = (Texture2D)Cached(path + ".png", baseName + ".png", f => LoadTexture(f, path));
                // Any PNG gives a sprite covering the whole texture with a centred pivot; Unity
                // returns a Sprite only for a texture imported as one.
                return tex == null ? null : Cached(path + ".sprite", baseName + ".png", f => Sprite.Create(tex, tex == null ? new Rect() : new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f)));
            }
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                // A .json file is read only as a prefab above, so Load of a TextAsset from a .json
                // file gives null here, while Unity loads it as a TextAsset.
                foreach (string ext in new[] { ".txt", ".bytes", ".xml", ".csv" })
                {
                    Object t = Cached(path + ext, baseName + ext, f => new TextAsset { m_Name = Path.GetFileName(path), data = File.ReadAllBytes(f) });
                    if (t != null) return t;
                }
            }
            return null;
        }

        static Object LoadTexture(string file, string path)
        {
            Texture2D t = new Texture2D(1, 1) { m_Name = Path.GetFileName(path) };
            t.LoadImage(File.ReadAllBytes(file));
            return t;
        }

        static Object Cached(string key, string file, Func<string, Object> load)
        {
            Object o;
            if (cache.TryGetValue(key, out o) && o != null) return o;
            if (!File.Exists(file)) return null;
            o = load(file);
            cache[key] = o;
            return o;
        }

        /// <summary>Completes on the next frame (Engine.Step).</summary>
        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            ResourceRequest r = new ResourceRequest { path = path, type = type };
            Engine.pendingOps.Add(r);
            return r;
        }

        /// <summary>
        /// Completes on the next step without freeing anything; every loaded asset stays in the
        /// cache, unlike Unity, which unloads assets nothing refers to.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation op = new AsyncOperation();
            Engine.pendingOps.Add(op);
            return op;
        }
        /// <summary>
        /// Does nothing here; the asset stays cached and later Loads return the same object,
        /// whereas Unity frees it from memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }
    }

    /// <summary>Builds a prefab asset: {"name","tag","layer","active","rect","components":[{"type","enabled","fields"}],"children":[...]}.</summary>
    static class Prefab
    {
        internal static GameObject Build(string file, string path)
        {
            JsonElement json;
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
            {
                json = doc.RootElement.Clone();
            }
            List<KeyValuePair<Component, JsonElement>> fields = new List<KeyValuePair<Component, JsonElement>>();
            GameObject root = Create(json, null, Path.GetFileName(path), fields);
            foreach (KeyValuePair<Component, JsonElement> f in fields)
            {
                foreach (JsonProperty p in f.Value.EnumerateObject()) SetMember(f.Key, p.Name, p.Value, root);
            }
            return root;
        }

        static GameObject Create(JsonElement json, Transform parent, string defaultName, List<KeyValuePair<Component, JsonElement>> fields)
        {
            JsonElement v;
            string name = json.TryGetProperty("name", out v) ? v.GetString() : defaultName;
            bool rect = json.TryGetProperty("rect", out v) && v.GetBoolean();
            GameObject go = new GameObject(name, parent == null ? (bool?)false : null, rect);
            if (parent != null) go.transform.AttachTo(parent, -1);
            if (json.TryGetProperty("tag", out v)) go.tag = v.GetString();
            if (json.TryGetProperty("layer", out v)) go.layer = v.GetInt32();
            if (json.TryGetProperty("active", out v)) go.activeSelfField = v.GetBoolean();
            if (json.TryGetProperty("components", out v))
            {
                List<Component> listed = new List<Component>();
                foreach (JsonElement c in v.EnumerateArray())
                {
                    string typeName = c.GetProperty("type").GetString();
                    Type type = FindType(typeName);
                    if (type == null) throw new InvalidDataException("Prefab " + defaultName + ": unknown component type " + typeName);
                    // A component a listed one required is reused when it is listed after it.
                    Component comp = go.components.Find(x => x.GetType() == type && !listed.Contains(x)) ?? go.AddComponentQuiet(type);
                    listed.Add(comp);
                    JsonElement e;
                    if (c.TryGetProperty("enabled", out e) && comp is Behaviour b) b.enabledField = e.GetBoolean();
                    if (c.TryGetProperty("fields", out e)) fields.Add(new KeyValuePair<Component, JsonElement>(comp, e));
                }
            }
            if (json.TryGetProperty("children", out v))
            {
                foreach (JsonElement c in v.EnumerateArray()) Create(c, go.transform, "GameObject", fields);
            }
            return go;
        }

        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        /// <summary>A type by full name, or by short name when that is unique among the loaded assemblies.</summary>
        internal static Type FindType(string name)
        {
            Type found;
            if (types.TryGetValue(name, out found)) return found;
            List<Type> matches = new List<Type>();
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(name);
                if (t != null) { found = t; break; }
                if (name.Contains(".")) continue;
                try
                {
                    foreach (Type x in a.GetTypes())
                    {
                        if (x.Name == name) matches.Add(x);
                    }
                }
                catch (Exception) { }
            }
            if (found == null && matches.Count > 1) matches.RemoveAll(x => !typeof(Component).IsAssignableFrom(x));
            if (found == null && matches.Count == 1) found = matches[0];
            if (found != null) types[name] = found;
            return found;
        }

        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static void SetMember(object target, string name, JsonElement value, GameObject root)
        {
            for (Type t = target.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, All);
                if (f != null && !f.IsInitOnly)
                {
                    f.SetValue(target, Convert(value, f.FieldType, root));
                    return;
                }
                PropertyInfo p = t.GetProperty(name, All);
                if (p != null && p.CanWrite)
                {
                    p.SetValue(target, Convert(value, p.PropertyType, root));
                    return;
                }
            }
            throw new InvalidDataException("Prefab " + root.m_Name + ": " + target.GetType().Name + " has no field " + name);
        }

        static object Convert(JsonElement v, Type type, GameObject root)
        {
            if (v.ValueKind == JsonValueKind.Null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            Type under = Nullable.GetUnderlyingType(type);
            if (under != null) type = under;
            if (type.IsEnum)
            {
                return v.ValueKind == JsonValueKind.String ? Enum.Parse(type, v.GetString(), true) : Enum.ToObject(type, v.GetInt64());
            }
            if (type == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
            if (type == typeof(bool)) return v.GetBoolean();
            if (type.IsPrimitive || type == typeof(decimal))
            {
                return System.Convert.ChangeType(v.ValueKind == JsonValueKind.String ? (object)v.GetString() : v.GetDouble(), type, System.Globalization.CultureInfo.InvariantCulture);
            }
            if (v.ValueKind == JsonValueKind.Array)
            {
                Type et = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(et));
                foreach (JsonElement e in v.EnumerateArray()) list.Add(Convert(e, et, root));
                if (!type.IsArray) return list;
                Array a = Array.CreateInstance(et, list.Count);
                list.CopyTo(a, 0);
                return a;
            }
            JsonElement r;
            if (v.TryGetProperty("ref", out r)) return Reference(root, r.GetString(), v, type);
            if (v.TryGetProperty("resource", out r)) return Resources.Load(r.GetString(), type.IsInterface ? typeof(Component) : type);
            object obj = type.IsValueType ? Activator.CreateInstance(type) : Activator.CreateInstance(type, true);
            if (type == typeof(Color)) obj = new Color(0, 0, 0, 1);
            if (type == typeof(Color32)) obj = new Color32(0, 0, 0, 255);
            foreach (JsonProperty p in v.EnumerateObject()) SetMember(obj, p.Name, p.Value, root);
            return obj;
        }

        static object Reference(GameObject root, string path, JsonElement v, Type type)
        {
            Transform t = path.Length == 0 ? root.transform : root.transform.Find(path);
            if (t == null) throw new InvalidDataException("Prefab " + root.m_Name + ": no object at " + path);
            JsonElement c;
            if (v.TryGetProperty("component", out c))
            {
                Type ct = FindType(c.GetString());
                return ct == null ? null : t.gameObject.GetComponent(ct);
            }
            if (type.IsAssignableFrom(typeof(GameObject))) return t.gameObject;
            return t.gameObject.GetComponent(type);
        }
    }
}
