/*
 * Checks which listener methods GlobalEventDispatcher calls. A broadcast must reach
 * [EventListener] methods that take that event type, including private ones declared on a base
 * class. It must skip unmarked methods, deliver once to a listener added twice, and stop
 * delivering after RemoveListener.
 */
using System.Collections.Generic;
using BranoVex.EventDispatcher;
using BranoVex.EventDispatcher.Unity.UnityEventListeners;
using Xunit;

namespace TeenPatti.Tests.Core
{
    public class EventDispatcherTests
    {
        public class BaseListener
        {
            public readonly List<string> Received = new List<string>();
            [EventListener] private void OnStart(UnityStartEvent ev) { Received.Add("start"); }
        }
        public class Listener : BaseListener
        {
            [EventListener] void OnPause(UnityApplicationPauseEvent ev) { Received.Add("pause:" + ev.IsPaused); }
            /// <summary>
            /// Has no [EventListener] attribute, so the quit broadcast must leave no "quit" entry.
            /// </summary>
            void OnQuit(UnityApplicationQuitEvent ev) { Received.Add("quit"); }
        }

        [Fact]
        public void BroadcastReachesPrivateAndInheritedListenersOfTheEventType()
        {
            var dispatcher = new GlobalEventDispatcher();
            var listener = new Listener();
            dispatcher.AddListener(listener);
            // The same object is registered again, but the expected list holds a single "start",
            // so delivery must not double.
            dispatcher.AddListener(listener);

            dispatcher.BroadcastEvent(new UnityStartEvent());
            dispatcher.BroadcastEvent(new UnityApplicationPauseEvent { IsPaused = true });
            dispatcher.BroadcastEvent(new UnityApplicationQuitEvent());
            dispatcher.RemoveListener(listener);
            // Sent after removal, so the expected list must not end with a second "start".
            dispatcher.BroadcastEvent(new UnityStartEvent());

            Assert.Equal(new[] { "start", "pause:True" }, listener.Received);
        }
    }
}
