/*
 * Loads interface view prefabs from Resources, instantiates them and places them under one of five
 * interface-layer root objects. Initialize must run first to look up those roots by tag; until
 * then GetInterfaceRoot returns null. LoadView starts an async resource load through the task
 * manager, and on completion instantiates the prefab, parents and sizes it, and initializes it. It
 * also subscribes to the controller's layer changes so the view is re-parented whenever its layer
 * data updates. SetupPrecachedView instead finds a view that already exists in the scene and
 * initializes it on a deferred task.
 */
using System;
using BranoVex.Data;
using BranoVex.Animation.Tween;
using BranoVex.EventDispatcher;
using BranoVex.Analytics.Events;
using BranoVex.Util;
using BranoVex.Util.TaskManager;
using UnityEngine;
using CmnTools.Suice;
using BranoVex.AssetBundles;

namespace BranoVex.Interface
{
    [Singleton]
    public class GuiViewFactory : InitializeDependency, IGuiViewFactory
    {
        private const string RESOURCES_VIEW_PATH = "Views/";

        /// <summary>
        /// Evaluated once, when the type is first used. It is the layer that AttachToParent applies
        /// to the view hierarchy.
        /// </summary>
        private static readonly LayerMask UI_LAYER = LayerMask.NameToLayer("Interactive");

        [Inject]
        public GuiViewFactory(IUnityTaskManager taskManager, IMappedGameDataManager mappedGameDataManager, ITweenFactory tweenFactory, GlobalEventDispatcher eventDispatcher)
        {
            this.taskManager = taskManager;
            this.mappedGameDataManager = mappedGameDataManager;
            this.tweenFactory = tweenFactory;
            this.eventDispatcher = eventDispatcher;
        }

        /// <summary>
        /// Each root is found by a tag whose text equals the InterfaceLayer member name, so the
        /// scene needs one tagged object per layer.
        /// </summary>
        public void Initialize()
        {
            popupInterfaceRoot = GameObject.FindGameObjectWithTag(InterfaceLayer.PopupInterface.ToString());
            defaultInterfaceRoot = GameObject.FindGameObjectWithTag(InterfaceLayer.DefaultInterface.ToString());
            systemInterfaceRoot = GameObject.FindGameObjectWithTag(InterfaceLayer.SystemPopupInterface.ToString());
            notificationInterfaceRoot = GameObject.FindGameObjectWithTag(InterfaceLayer.NotificationInterface.ToString());
            loadingInterfaceRoot = GameObject.FindGameObjectWithTag(InterfaceLayer.LoadingInterface.ToString());
        }

        public virtual AsyncOperation LoadGuiViewFromLevel(string viewLevelName)
        {
            // Every view load broadcasts a scene transition from the currently loaded level name
            // to the view name, even though the view comes from Resources and not from a level.
            eventDispatcher.BroadcastEvent(new SceneTransitionEvent(Application.loadedLevelName, viewLevelName));
            // The path is "Views/" plus the view name, so a view named MainMenu must live at
            // Resources/Views/MainMenu.
            AsyncOperation viewLevelAsyncRequest = Resources.LoadAsync(RESOURCES_VIEW_PATH + viewLevelName);
            viewLevelAsyncRequest.priority = 1;
            return viewLevelAsyncRequest;
        }

        public virtual void AttachToParent(IGuiViewController controller, IGuiView view)
        {
            GameObject viewCtrlRoot = view.GetRootObject();
            // The view is parented under the root for the controller's current layer. Its size is
            // then copied from its root object before that object is destroyed below.
            view.SetParent(GetInterfaceRoot(controller.InterfaceLayerData.Data).transform);
            view.RectTransform.sizeDelta = viewCtrlRoot.GetComponent<RectTransform>().sizeDelta;
            view.SetLayerRecursively(UI_LAYER, (gameObj) => gameObj.layer != LayerMask.NameToLayer("UI"));
            view.Initialize(mappedGameDataManager, tweenFactory);

            if (viewCtrlRoot != null)
            {
                // Object.Destroy takes effect at the end of the frame, so the size was read
                // earlier while the object was still intact.
                UnityEngine.Object.Destroy(viewCtrlRoot);
            }
        }

        private void UpdateInterfaceLayer(IGuiViewController controller, InterfaceLayer interfaceLayer)
        {
            controller.View.SetParent(GetInterfaceRoot(interfaceLayer).transform);
        }

        public LoadingStatus LoadView(IGuiViewController controller, Action<IGuiView> onLoaded)
        {
            AsyncOperation viewLevelAsyncRequest = LoadGuiViewFromLevel(controller.GetViewName().ToString());
            // The label combines "LoadLevel:" with the view name. onLoaded receives the view only
            // after the load completes and OnViewLoaded has finished placing it.
            return taskManager.ExecuteAsyncOperation("LoadLevel:" + controller.GetViewName(), viewLevelAsyncRequest, (completedOperation) => onLoaded(OnViewLoaded(completedOperation, controller)));
        }

        private IGuiView OnViewLoaded(AsyncOperation asyncOperation, IGuiViewController controller)
        {
            IGuiView loadedView = SetupViewFromPrefab(asyncOperation, controller);
            return SetupViewController(controller, loadedView);
        }

        private IGuiView SetupViewFromPrefab(AsyncOperation asyncOperation, IGuiViewController controller)
        {
            ResourceRequest viewResourceRequest = asyncOperation as ResourceRequest;
            // The asset is cast to ResourceRequest because LoadGuiViewFromLevel produces it
            // through Resources.LoadAsync. The instance is created at the origin with no rotation
            // and then parented by SetupViewController.
            GameObject viewObj = (GameObject)GameObject.Instantiate(viewResourceRequest.asset as GameObject, Vector3.zero, Quaternion.identity);
            return viewObj.GetComponent<GuiView>();
        }

        private IGuiView SetupViewController(IGuiViewController controller, IGuiView view)
        {
            // GameObject.Find matches by object name, so the parent here is the object whose name
            // equals the view's tag, not a tag lookup.
            GameObject interfaceRoot = GameObject.Find(view.GetTag());
            view.SetName(controller.GetViewName().ToString());
            view.SetParent(interfaceRoot.transform);
            view.SetLocalScale(Vector3.one);
            view.SetLocalPosition(Vector3.zero);
            view.RectTransform.sizeDelta = view.GetRootObject().GetComponent<RectTransform>().sizeDelta;
            view.Initialize(mappedGameDataManager, tweenFactory);
            // Each call adds another handler, so one view set up twice would be re-parented twice
            // on each layer change.
            controller.InterfaceLayerData.OnUpdatedEvent += (newLayer) => UpdateInterfaceLayer(controller, newLayer);
            return view;
        }

        public void SetupPrecachedView(IGuiViewController controller, Action<IGuiView> onLoaded)
        {
            // Runs as a task with a 0 argument instead of inline, so onLoaded is invoked from the
            // task manager and not from the caller's stack.
            taskManager.AddTask(() =>
            {
                // The parent is looked up by a tag equal to the text of
                // controller.InterfaceLayerData. The view is the direct child whose name equals
                // the view name; a missing parent or a missing child throws.
                GameObject precachedLevel = GameObject.FindGameObjectWithTag(controller.InterfaceLayerData.ToString());

                if (precachedLevel != null)
                {
                    Transform targetViewTransform = precachedLevel.transform.FindChild(controller.GetViewName().ToString());

                    if (targetViewTransform != null)
                    {
                        IGuiView precachedTargetView = targetViewTransform.GetComponent<GuiView>();
                        precachedTargetView.Initialize(mappedGameDataManager, tweenFactory);
                        precachedTargetView.RectTransform.sizeDelta = precachedTargetView.GetRootObject().GetComponent<RectTransform>().sizeDelta;
                        onLoaded(precachedTargetView);
                    }
                    else
                    {
                        throw new Exception("Cannot find target object: " + controller.GetViewName());
                    }
                }
                else
                {
                    throw new Exception("Cannot find target layer: " + controller.InterfaceLayerData);
                }
            }, 0L);
        }

        public GameObject GetInterfaceRoot(InterfaceLayer layer)
        {
            switch (layer)
            {
                case InterfaceLayer.DefaultInterface: return defaultInterfaceRoot;
                case InterfaceLayer.PopupInterface: return popupInterfaceRoot;
                case InterfaceLayer.NotificationInterface: return notificationInterfaceRoot;
                case InterfaceLayer.SystemPopupInterface: return systemInterfaceRoot;
                case InterfaceLayer.LoadingInterface: return loadingInterfaceRoot;
                // Any value without a matching case throws the private exception below.
                default: throw new UnsupportedInterfaceLayerException();
            }
        }

        private GameObject popupInterfaceRoot;
        private GameObject defaultInterfaceRoot;
        private GameObject notificationInterfaceRoot;
        private GameObject systemInterfaceRoot;
        private GameObject loadingInterfaceRoot;

        private readonly GlobalEventDispatcher eventDispatcher;

        private readonly IUnityTaskManager taskManager;
        private readonly IMappedGameDataManager mappedGameDataManager;
        private readonly ITweenFactory tweenFactory;

        private class UnsupportedInterfaceLayerException : Exception
        {
            public UnsupportedInterfaceLayerException()
            {
            }
        }
    }
}
