/*
 * Boots the game from a scene component: Awake creates the injector, registers the event
 * dispatcher and task manager modules ahead of the subclass's own, then builds the singletons.
 * Afterwards each Unity message this component receives is turned into a broadcast on the shared
 * global dispatcher.
 */
using BranoVex.EventDispatcher;
using BranoVex.EventDispatcher.Unity.UnityEventListeners;
using BranoVex.Util.TaskManager;
using CmnTools.Suice;
using UnityEngine;

namespace BranoVex.Injector
{
    /// <summary>
    /// The scene component that starts the game. Awake builds every singleton of the subclass's
    /// assembly from the modules that RegisterModules adds, and each built object becomes a
    /// global event listener. Unity's messages are then broadcast as events.
    /// </summary>
    public abstract class UnityInjector : MonoBehaviour
    {
        GlobalEventDispatcher globalEventDispatcher;

        protected CmnTools.Suice.Injector Injector { get; private set; }

        protected abstract void RegisterModules();

        void Awake()
        {
            Injector = new CmnTools.Suice.Injector();
            var eventDispatcherModule = new GlobalEventDispatcherModule();
            globalEventDispatcher = eventDispatcherModule.GlobalEventDispatcher;
            // The hook is attached before any module is registered or any singleton built, so no
            // object built afterwards misses being added as a listener.
            Injector.OnInitializeDependency += globalEventDispatcher.AddListener;
            Injector.RegisterModule(eventDispatcherModule);
            // The task manager is a component on this same GameObject, so it lives as long as the
            // injector's GameObject does.
            Injector.RegisterModule(new TaskManagerModule(gameObject.AddComponent<UnityTaskManager>()));
            RegisterModules();
            // GetType() gives the runtime subclass, so the types scanned come from the subclass's
            // assembly, not necessarily from this one's.
            Injector.BuildSingletons(GetType().Assembly.GetTypes());
        }

        void Start()
        {
            // Unity calls Start after this component's Awake, so every singleton already exists
            // and listens when this event goes out.
            globalEventDispatcher.BroadcastEvent(new UnityStartEvent());
        }

        void Update()
        {
            globalEventDispatcher.BroadcastEvent(new UnityUpdateEvent());
        }

        void FixedUpdate()
        {
            globalEventDispatcher.BroadcastEvent(new UnityFixedUpdateEvent());
        }

        void OnApplicationPause(bool isPaused)
        {
            globalEventDispatcher.BroadcastEvent(new UnityApplicationPauseEvent { IsPaused = isPaused });
        }

        void OnApplicationFocus(bool isFocused)
        {
            globalEventDispatcher.BroadcastEvent(new UnityApplicationFocusEvent { IsFocused = isFocused });
        }

        void OnApplicationQuit()
        {
            globalEventDispatcher.BroadcastEvent(new UnityApplicationQuitEvent());
        }

        class TaskManagerModule : AbstractModule
        {
            readonly UnityTaskManager taskManager;

            internal TaskManagerModule(UnityTaskManager taskManager)
            {
                this.taskManager = taskManager;
            }

            public override void Configure()
            {
                // Binds the component added in Awake as the single IUnityTaskManager instance, so
                // every injected user shares it.
                Bind<IUnityTaskManager>().ToInstance(taskManager).In(Scope.SINGLETON);
            }
        }
    }
}
