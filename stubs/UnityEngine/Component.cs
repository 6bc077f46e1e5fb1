// Stand-in for Unity's Component, Behaviour and MonoBehaviour (UnityEngine): component access, enabled, coroutines, Invoke.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        [ThreadStatic] internal static GameObject pending;
        internal GameObject gameObjectField;

        public Component() { gameObjectField = pending; }

        public GameObject gameObject { get { return gameObjectField; } }
        public Transform transform { get { return gameObjectField.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public bool CompareTag(string t) { return gameObject.CompareTag(t); }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public Component GetComponent(string type) { return gameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public Component[] GetComponents(Type type) { return gameObject.GetComponents(type); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public Component GetComponentInChildren(Type type) { return gameObject.GetComponentInChildren(type); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return gameObject.GetComponentsInChildren(type, includeInactive); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
        public Component GetComponentInParent(Type type) { return gameObject.GetComponentInParent(type); }
        public T[] GetComponentsInParent<T>(bool includeInactive = false) { return gameObject.GetComponentsInParent<T>(includeInactive); }

        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
        public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            gameObject.BroadcastMessage(methodName, value, options);
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true;

        public bool enabled
        {
            get { return enabledField; }
            set
            {
                if (value == enabledField) return;
                bool active = !destroyed && gameObject.activeInHierarchy;
                MonoBehaviour mb = this as MonoBehaviour;
                if (!value && active && mb != null && mb.awoken) Messages.Send(mb, "OnDisable");
                enabledField = value;
                if (value && active && mb != null)
                {
                    if (mb.awoken) Messages.Send(mb, "OnEnable");
                    else Engine.Awake(mb);
                }
            }
        }
        public bool isActiveAndEnabled { get { return enabledField && !destroyed && gameObject.activeInHierarchy; } }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal IEnumerator root;
        internal MonoBehaviour owner;
        internal object waitingFor;
        internal float resumeTime;
        internal int resumeFrame;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal readonly List<Invocation> invokes = new List<Invocation>();

        internal sealed class Invocation
        {
            public string method;
            public float due, rate;
        }

        public bool useGUILayout { get; set; }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            // Unity logs an error and starts nothing when the GameObject is inactive; here the
            // routine starts regardless and runs to its first yield at once.
            Coroutine co = new Coroutine { root = routine, owner = this };
            co.stack.Push(routine);
            coroutines.Add(co);
            Engine.Advance(co, true);
            return co;
        }
        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            System.Reflection.MethodInfo[] ms = Messages.Find(GetType(), methodName);
            System.Reflection.MethodInfo m = value != null ? ms[1] : ms[0];
            return StartCoroutine((IEnumerator)m.Invoke(this, value != null ? new[] { value } : null));
        }
        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.root == routine) Stop(co);
            }
        }
        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && coroutines.Contains(routine)) Stop(routine);
        }
        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.root.GetType().Name.StartsWith("<" + methodName + ">")) Stop(co);
            }
        }
        public void StopAllCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray()) Stop(co);
        }
        void Stop(Coroutine co)
        {
            co.done = true;
            coroutines.Remove(co);
        }

        public void Invoke(string methodName, float time)
        {
            invokes.Add(new Invocation { method = methodName, due = Time.time + time, rate = -1 });
        }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            // Unity throws for a repeat rate that is not above zero. Here a negative rate gives a
            // one-shot call, because Engine treats a rate below zero as Invoke, and a zero rate
            // repeats once every frame.
            invokes.Add(new Invocation { method = methodName, due = Time.time + time, rate = repeatRate });
        }
        public void CancelInvoke() { invokes.Clear(); }
        public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.method == methodName); }
        public bool IsInvoking() { return invokes.Count > 0; }
        public bool IsInvoking(string methodName) { return invokes.Exists(i => i.method == methodName); }

        public static void print(object message) { Debug.Log(message); }
    }
}
