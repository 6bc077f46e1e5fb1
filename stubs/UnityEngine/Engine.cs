// Stand-in for Unity's player loop (UnityEngine): Engine, a stand-in-only class holding the scene and the frame loop that hosts and tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<Transform> roots = new List<Transform>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
        internal static readonly List<AsyncOperation> pendingOps = new List<AsyncOperation>();
        internal static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>(), frameKeys = new HashSet<KeyCode>();
        static bool inFrame, endOfFrame;
        static string persistentDataPath, resourcesPath;

        /// <summary>URLs passed to Application.OpenURL, in order.</summary>
        public static readonly List<string> OpenedURLs = new List<string>();
        /// <summary>Exceptions thrown by messages, coroutines and invokes (they are logged and the frame goes on, as in Unity).</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        /// <summary>Set by Application.Quit().</summary>
        public static bool QuitRequested;
        /// <summary>What Application.platform answers.</summary>
        public static RuntimePlatform Platform = RuntimePlatform.Android;
        /// <summary>The keyboard TouchScreenKeyboard.Open returned last (null after Reset).</summary>
        public static TouchScreenKeyboard Keyboard;

        /// <summary>Where web requests to hosts other than this machine go (host:port): env TEENPATTI_WEB_HOST, else the
        /// game-server stand-in's web port.</summary>
        public static string WebHost = Environment.GetEnvironmentVariable("TEENPATTI_WEB_HOST") ?? "127.0.0.1:47124";

        public static string PersistentDataPath
        {
            get
            {
                if (persistentDataPath == null)
                {
                    string env = Environment.GetEnvironmentVariable("TEENPATTI_DATA");
                    persistentDataPath = Path.GetFullPath(string.IsNullOrEmpty(env) ? "PersistentData" : env);
                }
                return persistentDataPath;
            }
            set { persistentDataPath = value == null ? null : Path.GetFullPath(value); PlayerPrefs.Load(); }
        }

        public static string ResourcesPath
        {
            get { return resourcesPath ?? Path.Combine(AppContext.BaseDirectory, "Resources"); }
            set { resourcesPath = value; Resources.cache.Clear(); }
        }

        /// <summary>Destroys every scene object without messages and resets time, resources, prefs, URLs and keys.</summary>
        public static void Reset()
        {
            foreach (GameObject go in SceneObjects())
            {
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                    if (c is MonoBehaviour mb) { mb.coroutines.Clear(); mb.invokes.Clear(); }
                }
                go.destroyed = true;
            }
            roots.Clear();
            pendingDestroys.Clear();
            pendingOps.Clear();
            pendingKeys.Clear();
            frameKeys.Clear();
            OpenedURLs.Clear();
            Exceptions.Clear();
            QuitRequested = false;
            Keyboard = null;
            inFrame = endOfFrame = false;
            Time.Reset();
            Resources.cache.Clear();
            PlayerPrefs.Load();
        }

        /// <summary>Makes Input.GetKeyUp/GetKeyDown/GetKey(key) true during the next frame.</summary>
        public static void PressKey(KeyCode key) { pendingKeys.Add(key); }

        /// <summary>Runs one frame, then advances Time by deltaSeconds.</summary>
        public static void Step(float deltaSeconds = 1f / 30)
        {
            frameKeys.Clear();
            frameKeys.UnionWith(pendingKeys);
            pendingKeys.Clear();
            Time.deltaTime = deltaSeconds;
            inFrame = true;
            foreach (AsyncOperation op in pendingOps.ToArray()) op.Complete();
            pendingOps.Clear();
            try
            {
                foreach (MonoBehaviour mb in Behaviours())
                {
                    if (Live(mb) && mb.enabledField && !mb.started)
                    {
                        mb.started = true;
                        Messages.Send(mb, "Start");
                    }
                }
                // FixedUpdate runs exactly once per Step whatever deltaSeconds is, whereas Unity
                // runs it as many times as whole fixed timesteps fit into the elapsed time,
                // possibly none.
                Broadcast("FixedUpdate", true);
                Broadcast("Update", true);
                foreach (MonoBehaviour mb in Behaviours()) RunInvokes(mb);
                foreach (MonoBehaviour mb in Behaviours())
                {
                    foreach (Coroutine co in mb.coroutines.ToArray())
                    {
                        if (!co.done && !(co.waitingFor is WaitForEndOfFrame) && Ready(co)) Advance(co, false);
                    }
                }
                Broadcast("LateUpdate", true);
                endOfFrame = true;
                foreach (MonoBehaviour mb in Behaviours())
                {
                    foreach (Coroutine co in mb.coroutines.ToArray())
                    {
                        if (!co.done && co.waitingFor is WaitForEndOfFrame && Ready(co)) Advance(co, false);
                    }
                }
                foreach (KeyValuePair<Object, float> d in pendingDestroys.ToArray())
                {
                    if (d.Value <= Time.time + 1e-4f)
                    {
                        pendingDestroys.Remove(d);
                        DestroyNow(d.Key);
                    }
                }
            }
            finally
            {
                inFrame = endOfFrame = false;
                Time.Advance(deltaSeconds);
            }
        }

        /// <summary>Steps for the given simulated time.</summary>
        public static void Run(float seconds, float step = 1f / 30)
        {
            for (int n = (int)Math.Ceiling(seconds / step - 1e-3); n > 0; n--) Step(step);
        }

        /// <summary>Steps until cond holds or maxSeconds of game time pass; sleeps each step's real time when realTime.</summary>
        public static bool RunUntil(Func<bool> cond, float maxSeconds, bool realTime = true)
        {
            const float step = 1f / 30;
            for (float t = 0; ; t += step)
            {
                if (cond()) return true;
                if (t >= maxSeconds) return false;
                Step(step);
                if (realTime) Thread.Sleep((int)(step * 1000));
            }
        }

        public static void SendApplicationPause(bool paused) { Broadcast("OnApplicationPause", false, paused); }
        public static void SendApplicationFocus(bool focused) { Broadcast("OnApplicationFocus", false, focused); }
        public static void Quit()
        {
            Broadcast("OnApplicationQuit", false);
            PlayerPrefs.Save();
        }

        // ---- scene bookkeeping ----

        internal static void AddRoot(Transform t) { if (!roots.Contains(t)) roots.Add(t); }
        internal static void RemoveRoot(Transform t) { roots.Remove(t); }

        /// <summary>Every scene object, depth first in sibling order.</summary>
        internal static List<GameObject> SceneObjects()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (Transform t in roots.ToArray()) Walk(t, list);
            return list;
        }
        static void Walk(Transform t, List<GameObject> list)
        {
            list.Add(t.gameObject);
            foreach (Transform c in t.children) Walk(c, list);
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in SceneObjects())
            {
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour mb) list.Add(mb);
                }
            }
            return list;
        }

        static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.awoken && mb.gameObject.activeInHierarchy; }

        static void Broadcast(string message, bool started, object arg = null)
        {
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (Live(mb) && (!started || mb.started && mb.enabledField)) Messages.Send(mb, message, arg);
            }
        }

        /// <summary>Awake (once) then OnEnable, for a behaviour on an active object.</summary>
        internal static void Awake(MonoBehaviour mb)
        {
            if (mb.awoken || mb.destroyed) return;
            mb.awoken = true;
            Messages.Send(mb, "Awake");
            if (mb.enabledField && !mb.destroyed && mb.gameObject.activeInHierarchy) Messages.Send(mb, "OnEnable");
        }

        /// <summary>Sends Awake/OnEnable through a subtree that has just become active in the hierarchy.</summary>
        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed || !go.activeInHierarchy) continue;
                if (!mb.awoken) Awake(mb);
                else if (mb.enabledField) Messages.Send(mb, "OnEnable");
            }
            foreach (Transform child in go.transform.children.ToArray()) Activate(child.gameObject);
        }

        /// <summary>Sends OnDisable through a subtree that is leaving (or has just left) the active hierarchy; stops its coroutines.</summary>
        internal static void Deactivate(GameObject go)
        {
            if (!go.activeSelfField) return;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                mb.StopAllCoroutines();
                if (mb.awoken && mb.enabledField) Messages.Send(mb, "OnDisable");
            }
            foreach (Transform child in go.transform.children.ToArray()) Deactivate(child.gameObject);
        }
        internal static void Deactivated(GameObject go) { Deactivate(go); }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) Deactivate(go);
                Transform t = go.transform;
                t.Detach();
                Destroyed(go);
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed.");
            }
            else if (obj is Component c)
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && mb.awoken && mb.enabledField && c.gameObject.activeInHierarchy) Messages.Send(mb, "OnDisable");
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void Destroyed(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray()) Destroyed(child.gameObject);
            foreach (Component c in go.components.ToArray()) DestroyComponent(c);
            go.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                mb.StopAllCoroutines();
                mb.CancelInvoke();
                if (mb.awoken) Messages.Send(mb, "OnDestroy");
            }
            c.destroyed = true;
        }

        // ---- invokes and coroutines ----

        static void RunInvokes(MonoBehaviour mb)
        {
            foreach (MonoBehaviour.Invocation inv in mb.invokes.ToArray())
            {
                if (mb.destroyed || !mb.invokes.Contains(inv) || inv.due > Time.time + 1e-4f) continue;
                if (inv.rate < 0) mb.invokes.Remove(inv);
                else inv.due = Math.Max(inv.due + inv.rate, Time.time + 1e-3f);
                Messages.Send(mb, inv.method);
            }
        }

        static bool Ready(Coroutine co)
        {
            if (Time.frameCount < co.resumeFrame) return false;
            switch (co.waitingFor)
            {
                case WaitForSeconds _: return Time.time + 1e-4f >= co.resumeTime;
                case AsyncOperation op: return op.isDone;
                case WWW www: return www.isDone;
                case Coroutine other: return other.done;
                default: return true;
            }
        }

        /// <summary>Runs a coroutine to its next yield; nested IEnumerators run at once.</summary>
        internal static void Advance(Coroutine co, bool first)
        {
            co.waitingFor = null;
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    moved = false;
                    co.stack.Clear();
                }
                if (co.done) return;
                if (!moved)
                {
                    if (co.stack.Count > 0) co.stack.Pop();
                    if (co.stack.Count > 0) continue;
                    co.done = true;
                    co.owner.coroutines.Remove(co);
                    return;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    co.stack.Push(nested);
                    continue;
                }
                co.waitingFor = current;
                co.resumeFrame = Time.frameCount + (inFrame && !(current is WaitForEndOfFrame && !endOfFrame) ? 1 : 0);
                if (current is WaitForSeconds w)
                {
                    co.resumeTime = Time.time + w.seconds;
                    co.resumeFrame = Time.frameCount + (inFrame ? 1 : 0);
                }
                return;
            }
        }
    }
}
