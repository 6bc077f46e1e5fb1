// Stand-in for Unity's GameObject (UnityEngine): components, tags, layers, active state, Find, AddComponent, SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Each GameObject keeps its components in a list whose first entry is the Transform or
    /// RectTransform. Component lookups scan that list, and the Children and Parent variants also
    /// walk the transform tree. An object counts as active only if its own flag is set up the whole
    /// parent chain and, at the root, it belongs to the scene. AddComponent first satisfies
    /// [RequireComponent], then builds the component by reflection while Component.pending names
    /// the owner, and sends Awake only when the object is active. Messages looks up zero- and
    /// one-parameter methods by name, caches them per type, invokes them, and starts a coroutine
    /// when one returns an IEnumerator.
    /// </summary>
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        /// <summary>True for objects of the scene; false for prefab assets (they get no messages and are not found).</summary>
        internal bool inScene;
        string tagField = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true, false) { }
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components) AddComponent(t);
        }

        /// <summary>scene: true = a scene root, false = an asset root, null = will be parented.</summary>
        internal GameObject(string name, bool? scene, bool rect)
        {
            m_Name = name;
            inScene = scene ?? false;
            Component.pending = this;
            components.Add(rect ? new RectTransform() : new Transform());
            Component.pending = null;
            if (scene == true) Engine.AddRoot(transform);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any string is stored here; Unity throws when the tag is not defined in the project.
        /// </summary>
        public string tag { get { return tagField; } set { tagField = value ?? "Untagged"; } }
        /// <summary>
        /// Any int is stored; Unity rejects layers outside 0 to 31 with an error.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf { get { return activeSelfField; } }
        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !activeSelfField) return false;
                Transform p = transform.parent;
                return p == null ? inScene : p.gameObject.activeInHierarchy;
            }
        }
        public bool isStatic { get; set; }
        public bool CompareTag(string t) { return tagField == t; }

        public void SetActive(bool value)
        {
            if (value == activeSelfField || destroyed) return;
            if (value)
            {
                activeSelfField = true;
                if (activeInHierarchy) Engine.Activate(this);
            }
            else
            {
                bool was = activeInHierarchy;
                if (was) Engine.Deactivate(this);
                activeSelfField = false;
            }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = AddComponentQuiet(type);
            if (c is MonoBehaviour mb && activeInHierarchy) Engine.Awake(mb);
            return c;
        }

        /// <summary>Adds a component and the [RequireComponent] types it needs, without messages.</summary>
        internal Component AddComponentQuiet(Type type)
        {
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                {
                    if (req == null || GetComponent(req) != null) continue;
                    if (req == typeof(RectTransform)) ReplaceTransform();
                    else if (!req.IsAbstract && !req.IsInterface) AddComponent(req);
                }
            }
            if (type == typeof(RectTransform) || type == typeof(Transform))
            {
                if (type == typeof(RectTransform)) ReplaceTransform();
                return transform;
            }
            return CreateComponent(type);
        }

        internal Component CreateComponent(Type type)
        {
            Component.pending = this;
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObjectField = this;
            Component.pending = null;
            components.Add(c);
            return c;
        }

        internal void ReplaceTransform()
        {
            if (transform is RectTransform) return;
            Transform old = transform;
            Component.pending = this;
            RectTransform rt = new RectTransform();
            Component.pending = null;
            rt.CopyFrom(old);
            rt.TakeOver(old);
            components[0] = rt;
            old.destroyed = true;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c)) return c;
            }
            return null;
        }
        public Component GetComponent(string type)
        {
            foreach (Component c in components)
            {
                if (c.GetType().Name == type) return c;
            }
            return null;
        }
        public T[] GetComponents<T>() { return ToArray<T>(GetComponents(typeof(T))); }
        public Component[] GetComponents(Type type)
        {
            return components.FindAll(type.IsInstanceOfType).ToArray();
        }

        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }
        public Component GetComponentInChildren(Type type)
        {
            Component[] all = GetComponentsInChildren(type, false);
            return all.Length > 0 ? all[0] : null;
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return ToArray<T>(GetComponentsInChildren(typeof(T), includeInactive)); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            List<Component> found = new List<Component>();
            Collect(this, type, includeInactive, found);
            return found.ToArray();
        }
        static void Collect(GameObject go, Type type, bool includeInactive, List<Component> found)
        {
            if (!includeInactive && !go.activeSelfField) return;
            found.AddRange(go.components.FindAll(type.IsInstanceOfType));
            foreach (Transform child in go.transform.children) Collect(child.gameObject, type, includeInactive, found);
        }

        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
        /// <summary>
        /// No active-state check is made on the walk up, unlike Unity, whose GetComponentInParent
        /// skips inactive objects by default.
        /// </summary>
        public Component GetComponentInParent(Type type)
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                Component c = t.gameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }
        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            List<Component> found = new List<Component>();
            for (Transform t = transform; t != null; t = t.parent)
            {
                if (includeInactive || t.gameObject.activeSelfField) found.AddRange(t.gameObject.GetComponents(typeof(T)));
            }
            return ToArray<T>(found.ToArray());
        }

        static T[] ToArray<T>(Component[] list)
        {
            T[] result = new T[list.Length];
            for (int i = 0; i < list.Length; i++) result[i] = (T)(object)list[i];
            return result;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            if (activeInHierarchy)
            {
                foreach (Component c in components.ToArray())
                {
                    if (c is MonoBehaviour mb && !mb.destroyed) received |= Messages.Send(mb, methodName, value, true);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }
        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            // The options are only forwarded to the children, and every SendMessage call here uses
            // DontRequireReceiver, so no error is ever logged. Unity logs one when RequireReceiver
            // finds no receiver anywhere.
            SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
            foreach (Transform child in transform.children.ToArray()) child.gameObject.BroadcastMessage(methodName, value, options);
        }

        /// <summary>Finds an active object by name, or by path "A/B/C" ("/A/B" starts at a root).</summary>
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            string[] parts = name.TrimStart('/').Split('/');
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (go.m_Name != parts[0] || !go.activeInHierarchy || (name.StartsWith("/") && go.transform.parent != null)) continue;
                if (parts.Length == 1) return go;
                Transform t = go.transform.Find(string.Join("/", parts, 1, parts.Length - 1));
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject go in Engine.SceneObjects())
            {
                // A tag that no object carries just gives an empty array here, unlike Unity, which
                // throws for a tag not defined in the project.
                if (go.tagField == tag && go.activeInHierarchy) found.Add(go);
            }
            return found.ToArray();
        }
    }

    /// <summary>Finds and calls message methods by reflection (any visibility, most-derived declaration).</summary>
    static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

        internal static MethodInfo[] Find(Type type, string name)
        {
            MethodInfo[] found;
            if (cache.TryGetValue((type, name), out found)) return found;
            MethodInfo m0 = null, m1 = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n == 0 && m0 == null) m0 = m;
                    if (n == 1 && m1 == null) m1 = m;
                }
            }
            found = new[] { m0, m1 };
            cache[(type, name)] = found;
            return found;
        }

        /// <summary>Calls the message; returns whether the behaviour has it.</summary>
        internal static bool Send(MonoBehaviour target, string name, object value = null, bool anyArity = false)
        {
            MethodInfo[] ms = Find(target.GetType(), name);
            MethodInfo m = value != null || anyArity && ms[0] == null ? ms[1] ?? ms[0] : ms[0] ?? ms[1];
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            object arg = ps.Length == 1 && value == null && ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : value;
            try
            {
                object result = m.Invoke(target, ps.Length == 0 ? null : new[] { arg });
                if (result is System.Collections.IEnumerator routine) target.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }
    }
}
