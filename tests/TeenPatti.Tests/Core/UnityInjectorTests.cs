/*
 * Runs a UnityInjector subclass in a fresh scene and checks that the objects it builds receive
 * Unity messages as events. TestInjector records each built object in a static list. Start resets
 * the engine, clears that list and adds the component. Callers read the list right after Start, so
 * adding the component must complete the build. UnityEventRecorder is the [Singleton] picked up
 * from this assembly, and its log is compared with the expected message order.
 */
using System.Collections.Generic;
using System.Linq;
using BranoVex.EventDispatcher;
using BranoVex.EventDispatcher.Unity.UnityEventListeners;
using BranoVex.Injector;
using BranoVex.Util.TaskManager;
using CmnTools.Suice;
using UnityEngine;
using Xunit;

namespace TeenPatti.Tests.Core
{
    /// <summary>
    /// A scene injector like TeenPattiInjector: it builds the [Singleton] classes of this assembly.
    /// </summary>
    public class TestInjector : UnityInjector
    {
        /// <summary>
        /// Static so that Start can return it; shared by every test and cleared on each Start.
        /// </summary>
        public static readonly List<object> Created = new List<object>();

        protected override void RegisterModules()
        {
            // Records each object as the injector reports it; this is the only thing this injector
            // registers.
            Injector.OnInitializeDependency += Created.Add;
        }

        /// <summary>
        /// Resets the engine, adds the injector to a new scene object and returns what it built.
        /// </summary>
        public static List<object> Start()
        {
            Engine.Reset();
            Created.Clear();
            new GameObject("Injector").AddComponent<TestInjector>();
            return Created;
        }
    }

    [Singleton]
    public class UnityEventRecorder
    {
        public readonly List<string> Received = new List<string>();
        [Inject] IUnityTaskManager taskManager;
        public IUnityTaskManager TaskManager { get { return taskManager; } }

        [EventListener] void OnStart(UnityStartEvent ev) { Received.Add("start"); }
        [EventListener] void OnUpdate(UnityUpdateEvent ev) { Received.Add("update"); }
        [EventListener] void OnFixedUpdate(UnityFixedUpdateEvent ev) { Received.Add("fixed"); }
        [EventListener] void OnPause(UnityApplicationPauseEvent ev) { Received.Add("pause:" + ev.IsPaused); }
        [EventListener] void OnFocus(UnityApplicationFocusEvent ev) { Received.Add("focus:" + ev.IsFocused); }
        [EventListener] void OnQuit(UnityApplicationQuitEvent ev) { Received.Add("quit"); }
    }

    public class UnityInjectorTests
    {
        [Fact]
        public void BuiltObjectsListenToUnityMessagesAsEvents()
        {
            var created = TestInjector.Start();
            var recorder = created.OfType<UnityEventRecorder>().Single();
            Assert.Same(created.OfType<IUnityTaskManager>().Single(), recorder.TaskManager);
            Assert.Single(created.OfType<GlobalEventDispatcher>());

            Engine.Step();
            Engine.Step();
            Engine.SendApplicationPause(true);
            Engine.SendApplicationFocus(false);
            Engine.Quit();

            // Start arrives once and each Step sends fixed before update; pause, focus and quit
            // follow in call order.
            Assert.Equal(new[] { "start", "fixed", "update", "fixed", "update", "pause:True", "focus:False", "quit" }, recorder.Received);
            // The engine must have recorded no exceptions while these messages were handled.
            Assert.Empty(Engine.Exceptions);
        }
    }
}
