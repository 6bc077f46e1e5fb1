using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace BranoVex.EventDispatcher
{
    /// <summary>
    /// Calls the [EventListener] methods of the added objects, of any visibility and those of base
    /// classes too, whose one parameter accepts the broadcast event. An object is added once.
    /// </summary>
    public class EventDispatcher
    {
        class ListenerMethod
        {
            internal object Listener;
            internal MethodInfo Method;
            internal Type EventType;
            internal bool Removed;
        }

        readonly List<ListenerMethod> listenerMethods = new List<ListenerMethod>();

        public void AddEventListener(object listener)
        {
            lock (listenerMethods)
            {
                if (listenerMethods.Exists(l => l.Listener == listener))
                {
                    return;
                }
                foreach (var method in FindListenerMethods(listener.GetType()))
                {
                    listenerMethods.Add(new ListenerMethod { Listener = listener, Method = method, EventType = method.GetParameters()[0].ParameterType });
                }
            }
        }

        public void RemoveEventListener(object listener)
        {
            lock (listenerMethods)
            {
                foreach (var listenerMethod in listenerMethods.FindAll(l => l.Listener == listener))
                {
                    listenerMethod.Removed = true;
                    listenerMethods.Remove(listenerMethod);
                }
            }
        }

        /// <summary>
        /// Listeners removed while the event is being delivered are not called.
        /// </summary>
        public void BroadcastEvent(DispatchedEvent ev)
        {
            var eventType = ev.GetType();
            List<ListenerMethod> receivers;
            lock (listenerMethods)
            {
                receivers = listenerMethods.FindAll(l => l.EventType.IsAssignableFrom(eventType));
            }
            foreach (var receiver in receivers)
            {
                if (receiver.Removed)
                {
                    continue;
                }
                try
                {
                    receiver.Method.Invoke(receiver.Listener, new object[] { ev });
                }
                catch (TargetInvocationException e)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }

        static IEnumerable<MethodInfo> FindListenerMethods(Type type)
        {
            // Inherited and overriding methods come from the type itself; private ones of base
            // classes only from their own declaring type.
            for (var declaringType = type; declaringType != null; declaringType = declaringType.BaseType)
            {
                var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                foreach (var method in declaringType.GetMethods(declaringType == type ? flags : flags | BindingFlags.DeclaredOnly))
                {
                    if ((declaringType == type || method.IsPrivate) && method.GetParameters().Length == 1
                        && Attribute.IsDefined(method, typeof(EventListener), true))
                    {
                        yield return method;
                    }
                }
            }
        }
    }
}
